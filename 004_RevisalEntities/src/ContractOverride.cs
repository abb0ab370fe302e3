using FluentNHibernate.Automapping;
using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class ContractOverride: IAutoMappingOverride<Contract>
{
	/// <summary>
	/// Struck-off contracts are hidden while the session has FiltruRadiat enabled.
	/// </summary>
	public void Override(AutoMapping<Contract> mapping)
	{
		mapping.ApplyFilter<FiltruRadiat>();
	}
}

public partial class ContractStareOverride: IAutoMappingOverride<ContractStare>
{
	/// <summary>
	/// States are loaded as their real subclass, never as proxies: the rules test their type.
	/// </summary>
	public void Override(AutoMapping<ContractStare> mapping)
	{
		mapping.Not.LazyLoad();
	}
}

public partial class ContractMutareDetaliiOverride: IAutoMappingOverride<ContractMutareDetalii>
{
	/// <summary>
	/// The automapped table is enough.
	/// </summary>
	public void Override(AutoMapping<ContractMutareDetalii> mapping)
	{
	}
}

public partial class ContractStareDetasareOverride: IAutoMappingOverride<ContractStareDetasare>
{
	/// <summary>
	/// The automapped joined subclass is enough.
	/// </summary>
	public void Override(AutoMapping<ContractStareDetasare> mapping)
	{
	}
}

public partial class ContractStareMutareOverride: IAutoMappingOverride<ContractStareMutare>
{
	/// <summary>
	/// The automapped joined subclass is enough.
	/// </summary>
	public void Override(AutoMapping<ContractStareMutare> mapping)
	{
	}
}
