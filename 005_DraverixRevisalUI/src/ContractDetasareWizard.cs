/*
 * Wizard that adds a detachment state to an active contract. The list step shows only active
 * contracts, and StareNouaWizard creates the new state and binds it to the detachment view exposed
 * by the master screen.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI
{
    [View(typeof(WizardView))]
    [Export]
    public class ContractDetasareWizard : StareNouaWizard<ContractStareDetasare>
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        private IContractDetasareMasterViewModel ContractDetasareMasterView { get; set; }

        /// <summary>
        /// Supplies the view that receives the new state and marks that state with the Detasare
        /// operation type.
        /// </summary>
        protected override void OnSetData(out Common.IEntityScreen<ContractStareDetasare> stareNouaViewModel, out TipOperatie tipOperatie)
        {
            stareNouaViewModel = ContractDetasareMasterView.ContractDetasareView;
            tipOperatie = TipOperatie.Detasare;
        }

        protected override void OnInitialize()
        {
            ContracteList.Filter = Contracte.Active;
            AddItems(ContracteList, ContractDetasareMasterView);
            base.OnInitialize();
        }
    }
}
