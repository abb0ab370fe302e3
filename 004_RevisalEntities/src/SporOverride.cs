using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class SporOverride: IAutoMappingOverride<Spor>
{
}

public partial class SporAuditOverride: IAutoMappingOverride<SporAudit>
{
}
