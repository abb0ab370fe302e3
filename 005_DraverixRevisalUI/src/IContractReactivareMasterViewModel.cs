/*
 * Entity screen over a Contract that holds a nested IContractReactivareViewModel screen and a
 * settable ContractStareIncetare value.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractReactivareMasterViewModel : IEntityScreen<Contract>
    {        
        IContractReactivareViewModel ContractReactivareView { get; set; }

        ContractStareIncetare StareIncetare { get; set; }
    }
}
