/*
 * Read-only wizard for browsing contracts. It pairs the contract list with a summary view. The
 * summary view is configured as opened from the list, with its state summary enabled, and
 * Utils.IncludeRadiate is applied to the wizard's session before the base initialisation runs.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Views;
using Caliburn.ShellFramework.Messaging;
using Caliburn.ShellFramework.Questions;

using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;

using System.ComponentModel.Composition;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(Draverix.Revisal.UI.Common.Wizard.Views.WizardView))]
    public class ContracteListWizard : ReadOnlyWizardViewModel<Contract>
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        private IContractSumarMasterViewModel ContractSumarView { get; set; }

        protected override void OnInitialize()
        {
            // Both flags are set before the view is added to the wizard, so they are already in
            // place when the step first loads.
            ContractSumarView.IsFromList = true;
            ContractSumarView.AddSumarStare = true;
            AddItems(ContracteList, ContractSumarView);
            Utils.IncludeRadiate(Session);
            base.OnInitialize();
        }
    }
}
