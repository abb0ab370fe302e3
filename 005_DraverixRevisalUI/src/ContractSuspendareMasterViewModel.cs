/*
 * Master screen for suspending a contract. It stacks the contract summary above the suspension
 * view.
 */
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Draverix.Revisal.UI.Common;
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.ShellFramework;
using uNhAddIns.Entities;


namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractSuspendareMasterViewModel))]
    public class ContractSuspendareMasterViewModel : MasterEntityScreen<Contract>,IContractSuspendareMasterViewModel
    {
        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public IContractSuspendareViewModel ContractSuspendareView { get; set; }


        public ContractSuspendareMasterViewModel()
        {
            DisplayName = "Suspendare contract";
        }

        protected override void OnInitialize()
        {
            // The order of the arguments sets the display order: summary first, then the
            // suspension view.
            ViewHolder.Add(ContractSumarMasterView, ContractSuspendareView);
            base.OnInitialize();
        }
    }
}
