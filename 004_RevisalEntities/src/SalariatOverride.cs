using FluentNHibernate.Automapping.Alterations;
using FluentNHibernate.Mapping;

namespace Revisal.Entities;

public partial class SalariatOverride: IAutoMappingOverride<Salariat>
{
}
