/*
 * Entity screen over ContractStareReactivare that also carries a settable ContractStareIncetare
 * value.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractReactivareSumarViewModel : IEntityScreen<ContractStareReactivare>
    {        
        ContractStareIncetare StareIncetare { get; set; }
    }
}
