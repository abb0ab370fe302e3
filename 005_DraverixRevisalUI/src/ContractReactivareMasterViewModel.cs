/*
 * Builds the contract reactivation screen from two imported children, the contract summary and the
 * reactivation editor, and OnInitialize adds both to the view holder. StareIncetare has no storage
 * here: it reads and writes the summary screen's value.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Contract summary, with the termination being undone, above the reactivation editor.
    /// </summary>
    [Export(typeof(IContractReactivareMasterViewModel))]
    public class ContractReactivareMasterViewModel : MasterEntityScreen<Contract>, IContractReactivareMasterViewModel
    {
        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public IContractReactivareViewModel ContractReactivareView { get; set; }

        public ContractReactivareMasterViewModel()
        {
            DisplayName = "Reactivare contract";
        }

        /// <summary>
        /// Works only once the container has set ContractSumarMasterView, since both accessors go
        /// through it.
        /// </summary>
        public ContractStareIncetare StareIncetare
        {
            get { return ContractSumarMasterView.StareIncetare; }
            set { ContractSumarMasterView.StareIncetare = value; }
        }

        protected override void OnInitialize()
        {
            ViewHolder.Add(ContractSumarMasterView, ContractReactivareView);
            base.OnInitialize();
        }
    }
}
