using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class CorOverride: IAutoMappingOverride<Cor>
{
}
