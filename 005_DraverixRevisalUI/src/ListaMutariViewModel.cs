/*
 * Lists ContractStareMutare entries and only sets the display name "Lista mutari" before the base
 * list initialization runs.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IListaMutari))]
    public class ListaMutariViewModel : ListScreen<ContractStareMutare>, IListaMutari
    {

        protected override void OnInitialize()
        {
            DisplayName = "Lista mutari";
            base.OnInitialize();
        }

    }
}
