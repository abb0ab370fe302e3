/*
 * Contract under which RegistruSalariatiViewModel is exported, typed over Salariat.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IRegistruSalariatiViewModel : IEntityScreen<Salariat>
    {
    }
}
