/*
 * Exports the list screen of predefined bonus types, TipSporPredefinit, under the
 * ISporuriListViewModel contract with the title "Lista".
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof (ISporuriListViewModel))]
    public class SporuriListViewModel : ListScreen<TipSporPredefinit>, ISporuriListViewModel
    {
        protected override void OnInitialize()
        {
            DisplayName = "Lista";
            base.OnInitialize();
        }
    }
}
