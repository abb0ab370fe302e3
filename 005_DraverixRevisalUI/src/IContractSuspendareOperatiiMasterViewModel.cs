/*
 * Entity screen over a Contract with a settable TipOperatie value.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractSuspendareOperatiiMasterViewModel : IEntityScreen<Contract>
    {
        TipOperatie TipOperatie { get; set; }
    }
}
