/*
 * Entity screen over an Angajator with a settable IsIstoric flag.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface ISumarInformatiiAngajatorViewModel : IEntityScreen<Angajator>
    {
        bool IsIstoric { get; set; }
    }
}
