using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Caliburn.ShellFramework;
using Revisal.Entities;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [View(typeof(WizardView))]
    [Export]
    public class RadiereSalariatWizard : WizardViewModel<Salariat>
    {
        [Import]
        private ISalariatiListViewModel SalariatiList { get; set; }

        [Import]
        private IRadiereSalariatMasterViewModel RadiereSalariatMasterView { get; set; }

        protected override void OnInitialize()
        {
            AddItems(SalariatiList, RadiereSalariatMasterView);
            base.OnInitialize();
        }

        /// <summary>
        /// Striking off requires the retyped CNP to match and the employee to have no contracts.
        /// </summary>
        public override void Finish()
        {
            if (!RadiereSalariatMasterView.VerificatInformatiiRadiere())
            {
                WindowManager.ShowMessageBox("CNP-ul introdus pentru confirmarea radierii nu coincide cu originalul.");
                return;
            }

            // Radiaza refuses an employee with contracts; Wizard.MoveNext shows its message.
            Entity.Radiaza();
            Save();
            WindowManager.ShowMessageBox("Salariatul a fost radiat!");
        }
    }
}
