/*
 * Turns the contract wizard into a modify-contract flow. The list offers only contracts in
 * Contracte.DeModificat, the summary shows its consemnare date, and each loaded contract is marked
 * as a ModificareContract operation.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Filters;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities;
using Revisal.Entities.Extensions;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [View(typeof(Common.Wizard.Views.WizardView))]
    [Export]
    public class ContractModificareWizard : ContractWizard
    {
        protected override void OnSetData()
        {
            base.OnSetData();
            Entity.SetTipOperatie(TipOperatie.ModificareContract);
        }

        protected override void OnInitialize()
        {
            ((IListScreen<Contract, ContractMutat>)ContracteList).Filter = Contracte.DeModificat;
            ContractSumarMasterView.HasDataConsemnare = true;

            // Page order: pick a contract, then its type, details, bonuses and summary.
            AddItems(ContracteList, ContractTipView, ContractDetaliuView, ContractSporuriListView,
                     ContractSumarMasterView);

            base.OnInitialize();
        }
    }
}
