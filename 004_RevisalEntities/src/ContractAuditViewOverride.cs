using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class ContractAuditViewOverride: IAutoMappingOverride<ContractAuditView>
{
}
