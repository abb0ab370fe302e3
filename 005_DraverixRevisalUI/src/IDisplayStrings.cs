/*
 * Produces a Strings set from a TipMutare value through Init.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface IDisplayStrings
    {
        Strings Init(TipMutare tipMutare);
    }
}
