/*
 * Named collection type for employer entries, adding no behaviour.
 */
using System.Collections.ObjectModel;

namespace Draverix.Revisal.UI
{
    public class Angajatori : Collection<AngajatorInfo>
    {
        public Angajatori() : base() { }
    }
}
