using FluentNHibernate.Automapping.Alterations;

namespace Revisal.Entities;

public partial class ContractOverride: IAutoMappingOverride<Contract>
{
}

public partial class ContractStareOverride: IAutoMappingOverride<ContractStare>
{

}

public partial class ContractMutareDetaliiOverride: IAutoMappingOverride<ContractMutareDetalii>
{
}

public partial class ContractStareDetasareOverride: IAutoMappingOverride<ContractStareDetasare>
{
}

public partial class ContractStareMutareOverride: IAutoMappingOverride<ContractStareMutare>
{
}
