/*
 * Entity screen over a Salariat with a settable IsIstoric flag.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface ISalariatSumarViewModel : IEntityScreen<Salariat>
    {
        bool IsIstoric { get; set; }
    }
}
