/*
 * Entity screen over a Contract with a VerificatInformatiiRadiere check that returns a bool.
 */
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IRadiereContractViewModel : IEntityScreen<Contract>
    {
        bool VerificatInformatiiRadiere();
    }
}
