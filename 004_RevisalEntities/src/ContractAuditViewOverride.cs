using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class ContractAuditViewOverride: IAutoMappingOverride<ContractAuditView>
{
	/// <summary>
	/// Read-only rows of the ContractAuditView view (made by the template SQL, not by the mapping):
	/// one per audit entry, keyed by AuditId (AutomappingConfiguration.IsId); Id is the contract.
	/// </summary>
	public void Override(AutoMapping<ContractAuditView> mapping)
	{
		mapping.Table("ContractAuditView");
		mapping.ReadOnly();
		mapping.SchemaAction.None();
	}
}
