/*
 * Wizard that reactivates a contract. It first shows a contract list filtered to
 * Contracte.Incetate, then the reactivation master view. When the data is set, the wizard passes
 * the contract's current state to the master view and hands back the master's reactivation screen
 * as the new state to save, under TipOperatie.ReactivareContract.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Views;
using Caliburn.ShellFramework.Messaging;
using Caliburn.ShellFramework.Questions;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(Draverix.Revisal.UI.Common.Wizard.Views.WizardView))]
    public class ContractReactivareWizard : StareNouaWizard<ContractStareReactivare>
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        private IContractReactivareMasterViewModel ContractReactivareMasterView { get; set; }

        protected override void OnInitialize()
        {
            // The filter is set before the list is added and before base.OnInitialize runs.
            ContracteList.Filter = Contracte.Incetate;
            AddItems(ContracteList, ContractReactivareMasterView);
            base.OnInitialize();
        }

        protected override void OnSetData(out IEntityScreen<ContractStareReactivare> stareNouaViewModel, out TipOperatie tipOperatie)
        {
            // The cast throws InvalidCastException if the contract's current state is not a
            // ContractStareIncetare, so only contracts in that state can reach this step.
            ContractReactivareMasterView.StareIncetare = (ContractStareIncetare)Entity.StareCurenta;
            stareNouaViewModel = ContractReactivareMasterView.ContractReactivareView;
            tipOperatie = TipOperatie.ReactivareContract;
        }
    }
}
