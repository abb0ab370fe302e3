/*
 * Wizard for updating the COR field of contracts. The wizard shows the contract list first,
 * filtered to contracts whose COR must be updated, and then a master view whose detail is the Cor
 * screen. When the wizard finishes with valid data, it sets a flag in the settings and publishes
 * an UpdateCor event.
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
    public class ContractCorWizard : WizardViewModel<Contract>
    {
        [Import]
        public IContracteListViewModel ContracteList { get; set; }

        [Import]
        public IContractCorViewModel Cor { get; set; }

        [Import]
        public IDataConsemnareMasterViewModel DataConsemnareMasterView { get; set; }

        [Import]
        public ISettings Settings { get; set; }

        protected override void OnInitialize()
        {
            ContracteList.Filter = Contracte.DeUpdatatCor;
            DataConsemnareMasterView.DisplayName = "Cor";
            DataConsemnareMasterView.MasterDetail = Cor;
            AddItems(ContracteList, DataConsemnareMasterView);
        }

        protected override void OnSetData()
        {
            // Each contract loaded into this wizard is marked as an update operation.
            Entity.SetTipOperatie(TipOperatie.Actualizare);
        }

        public override void Finish()
        {
            base.Finish();

            // Finish runs the base logic first. The settings change and the event happen only if
            // the entity is still valid afterwards.
            if (!IsValid)
            {
                return;
            }

            // The flag is written through the wizard's Session, and only then is UpdateCor
            // published.
            Settings.UpdateSettings(new SetariContract{ TrebuieUpdatatCor = true }, Session);

            EventAggregator.Publish(new UpdateCor());
        }
    }
}
