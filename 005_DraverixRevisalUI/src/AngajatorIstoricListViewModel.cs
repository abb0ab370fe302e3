/*
 * List screen over AngajatorAudit records, exported to the container under its interface; loading
 * and display come from ListScreen.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IAngajatorIstoricListViewModel))]
    public class AngajatorIstoricListViewModel : ListScreen<AngajatorAudit>, IAngajatorIstoricListViewModel
    {
        public AngajatorIstoricListViewModel()
        {
            DisplayName = "Istoric angajator";
        }
    }
}
