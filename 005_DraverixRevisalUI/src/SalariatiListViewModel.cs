/*
 * Employee list screen exported for the wizards; its title is set during initialization, before
 * the base list screen initializes.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(ISalariatiListViewModel))]
    public class SalariatiListViewModel : ListScreen<Salariat>, ISalariatiListViewModel
    {
        protected override void OnInitialize()
        {
            DisplayName = "Lista salariati";
            base.OnInitialize();
        }
    }
}
