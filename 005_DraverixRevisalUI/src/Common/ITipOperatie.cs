/*
 * Exposes a read-only TipOperatie value for any type that carries one.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI.Common
{
    public interface ITipOperatie
    {
        TipOperatie TipOperatie { get; }
    }
}
