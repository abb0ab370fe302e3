/*
 * Read-only wizard for browsing a contract's audit history. The pages run in this order: contract
 * list, history entries for the chosen contract, and a summary. Moving off the contract list
 * filters the history to the chosen contract's Id. Moving off the history page loads the chosen
 * audit record and rebuilds the contract from it for the summary, together with the corrected
 * suspension or secondment state when the contract is such a correction.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(WizardView))]
    public class ContractIstoricWizard : ReadOnlyWizardViewModel<Contract>
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        private IContractIstoricListViewModel ContractIstoricList { get; set; }

        [Import]
        private IContractSumarMasterViewModel SumarViewModel { get; set; }

        protected override void OnInitialize()
        {
            // avem nevoie pentru actualizarea starii la adaugarea unui contract intr-o corectie de incetare
            SumarViewModel.AddSumarStare = true;

            // The summary works in history mode, and it is the last of the three pages.
            SumarViewModel.IsIstoric = true;
            AddItems(ContracteList, ContractIstoricList, SumarViewModel);
            Utils.IncludeRadiate(Session);

            base.OnInitialize();
        }

        protected override void OnMovingNext(ref bool cancel)
        {
            if (ActiveItem == ContracteList)
            {
                // The filter captures ContracteList, so SelectedItem is read again each time the
                // filter runs. If nothing is selected, the filter throws.
                ContractIstoricList.Filter = c => c.Id == ContracteList.SelectedItem.Id;

                ContractIstoricList.RefreshList();

                // Returning here skips base.OnMovingNext for the first page. The history list has
                // just been filtered and refreshed.
                return;
            }

            base.OnMovingNext(ref cancel);
            ContractAuditView selectedItem = ContractIstoricList.SelectedItem;
            // The view row carries only AuditId, so the full ContractAudit is fetched from the
            // session by that key.
            ContractAudit contractAudit = Session.Get<ContractAudit>(selectedItem.AuditId);
            InitializeSumar(contractAudit);
        }

        private void InitializeSumar(ContractAudit contractAudit)
        {
            Contract contract = contractAudit.GetOriginal();
            SumarViewModel.Entity = contract;
            // Both corrected states are cleared first, so a state from an earlier selection cannot
            // stay on the summary.
            SumarViewModel.StareSuspendareCorectata = null;
            SumarViewModel.StareDetasareCorectata = null;

            // The suspension correction is checked first and returns, so at most one corrected
            // state is set. The secondment state is checked only when the contract is not a
            // suspension correction.
            if (contract.EsteCorectieIncetareSuspendare())
            {
                SumarViewModel.StareSuspendareCorectata = (ContractStareSuspendare)
                                                          UIUtils.GetStareCorectata<ContractStareSuspendareAudit>(Session, contractAudit, contract);
                return;
            }

            if (contract.EsteCorectieIncetareDetasare())
            {
                SumarViewModel.StareDetasareCorectata = (ContractStareDetasare) 
                                                        UIUtils.GetStareCorectata<ContractStareDetasareAudit>(Session, contractAudit, contract);
            }
        }
    }
}
