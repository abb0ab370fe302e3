/*
 * Declares three operations. UpdateAngajator takes an optional AngajatorInfo, which is null by
 * default, and returns a bool.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public interface ICorMapping
    {
        void UpdateCor();

        bool UpdateAngajator(AngajatorInfo angajator = null);

        void SaveDictionary();
    }
}
