using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class AngajatorOverride: IAutoMappingOverride<Angajator>
{
}
