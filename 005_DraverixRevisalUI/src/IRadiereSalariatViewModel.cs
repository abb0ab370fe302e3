/*
 * Entity screen over a Salariat with a VerificatInformatiiRadiere check that returns a bool.
 */
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IRadiereSalariatViewModel : IEntityScreen<Salariat>
    {
        bool VerificatInformatiiRadiere();
    }
}
