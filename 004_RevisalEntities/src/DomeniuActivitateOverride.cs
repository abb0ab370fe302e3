using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class DomeniuActivitateOverride: IAutoMappingOverride<DomeniuActivitate>
{
}
