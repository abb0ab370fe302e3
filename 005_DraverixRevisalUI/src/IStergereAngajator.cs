/*
 * Declares Remove, which takes a cui string and returns a bool.
 */
using Draverix.Revisal.UI;

namespace Draverix.Revisal.UI
{
    public interface IStergereAngajator
    {    
        bool Remove(string cui);
    }
}
