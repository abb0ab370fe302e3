namespace Draverix.Revisal.UI
{
    using System.ComponentModel.Composition;
    using Draverix.Revisal.UI.Common;
    using global::Revisal.Entities;

    /// <summary>
    /// ViewModel-ul pentru formul de istoric contracte.
    /// </summary>
    [Export(typeof(IContractIstoricListViewModel))]
    public class ContractIstoricListViewModel : ListScreen<ContractAuditView>, IContractIstoricListViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContractIstoricListViewModel"/> class.
        /// </summary>
        public ContractIstoricListViewModel()
        {
            // Caption shown for the screen; the list itself comes from ListScreen over
            // ContractAuditView rows, and this class adds no behaviour beyond the caption.
            DisplayName = "Istoric contract";
        }
    }
}
