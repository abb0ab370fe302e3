/*
 * Entity screen over a Contract with a VerificatInformatiiRadiere check that returns a bool.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IRadiereContractMasterViewModel : Draverix.Revisal.UI.Common.IEntityScreen<Contract>
    {        
        bool VerificatInformatiiRadiere();        
    }
}
