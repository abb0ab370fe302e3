/*
 * Entity screen over a Contract that holds a nested IContractSuspendareViewModel screen.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractSuspendareMasterViewModel : IEntityScreen<Contract>
    {
        IContractSuspendareViewModel ContractSuspendareView { get; set; }
    }
}
