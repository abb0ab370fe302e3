using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class ContractStareAuditOverride: IAutoMappingOverride<ContractStareAudit>
{
	/// <summary>
	/// States are loaded as their real subclass, never as proxies: the rules test their type.
	/// </summary>
	public void Override(AutoMapping<ContractStareAudit> mapping)
	{
		mapping.Not.LazyLoad();
	}
}
