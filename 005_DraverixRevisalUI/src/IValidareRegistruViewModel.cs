/*
 * Session-backed screen that is not tied to an entity, holding a ValidationResult and an IsPdf
 * flag.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IValidareRegistruViewModel : INhScreen
    {
        bool IsPdf { get; set; }

        ValidationResult ValidationResult { get; set; }
    }
}
