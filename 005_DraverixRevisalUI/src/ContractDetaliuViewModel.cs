/*
 * Contract detail screen whose imported COR child is added to the view holder when IsCorVisible is
 * still true at initialization.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Number and dates of the contract, with the COR choice below them.
    /// </summary>
    [Export(typeof(IContractDetaliuViewModel))]
    public class ContractDetaliuViewModel : MasterEntityScreen<Contract>, IContractDetaliuViewModel
    {
        [Import]
        public IContractCorViewModel ContractCorView { get; set; }

        public bool IsCorVisible { get; set; }

        public ContractDetaliuViewModel()
        {
            DisplayName = "Detalii contract";
            // Visible by default. A caller that wants it hidden must clear the flag before
            // initialization, because OnInitialize reads it only then.
            IsCorVisible = true;
        }

        protected override void OnInitialize()
        {
            if (IsCorVisible)
            {
                ViewHolder.Add(ContractCorView);
            }
            base.OnInitialize();
        }
    }
}
