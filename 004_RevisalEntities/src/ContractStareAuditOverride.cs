using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class ContractStareAuditOverride: IAutoMappingOverride<ContractStareAudit>
{
}
