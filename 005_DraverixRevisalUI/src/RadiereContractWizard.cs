/*
 * Wizard that strikes a contract off the register. The user picks a contract and confirms it on
 * the master screen. Finish checks that confirmation, calls Radiaza, saves, and then updates
 * Settings with the SetariContract built when data was set.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using Caliburn.ShellFramework;

namespace Draverix.Revisal.UI
{
    [View(typeof(WizardView))]
    [Export]
    public class RadiereContractWizard : WizardViewModel<Contract>
    {
        private SetariContract setariContract;

        [Import]
        private ISettings Settings { get; set; }

        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        private IRadiereContractMasterViewModel RadiereContractMasterView { get; set; }

        protected override void OnSetData()
        {
            // Built from the entity when data is set, before Finish calls Radiaza on it.
            setariContract = new SetariContract(Entity);
        }

        protected override void OnInitialize()
        {
            AddItems(ContracteList, RadiereContractMasterView);
            base.OnInitialize();
        }

        public override void Finish()
        {
            // A number or date that does not match the original only shows a message; nothing is
            // struck or saved.
            if (!RadiereContractMasterView.VerificatInformatiiRadiere())
            {
                WindowManager.ShowMessageBox("Numarul sau data contractului introduse pentru confirmarea radierii nu coincid cu originalul.");
                return;
            }

            Entity.Radiaza();
            Save();
            // Settings are updated only after Save returns.
            Settings.UpdateSettings(setariContract, Session);
            WindowManager.ShowMessageBox("Contractul a fost radiat! Pentru finalizarea operatiunii de eliminare a angajatului din registru este necesar sa radiati si salariatul!");
            
        }
    }
}
