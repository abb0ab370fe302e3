/*
 * A two-step wizard: the first step is the contracts list limited to
 * Contracte.DeCorectatIncetareSuspendare, and the second is the imported master view.
 */
namespace Draverix.Revisal.UI
{
    using System.Windows.Forms;
    using Caliburn.PresentationFramework.Screens;
    using Caliburn.PresentationFramework.Views;
    using Caliburn.Core.Datastructures;
    using System.ComponentModel.Composition;
    using Draverix.Revisal.UI.Common.Wizard.Views;
    using global::Revisal.Entities;
    using Draverix.Revisal.UI.Common;

    [Export, View(typeof(WizardView))]
    public class ContractCorectieIncetareSuspendareWizard:WizardViewModel<Contract>
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }
        [Import]
        private IContractCorectieIncetareSuspendareMasterViewModel ContractCorectieIncetareSuspendareMasterView { get; set; }

        

        protected override void OnInitialize()
        {
            // The filter is set before the steps are added and before base initialization, so the
            // list starts out already limited.
            ContracteList.Filter = Contracte.DeCorectatIncetareSuspendare;
            AddItems(ContracteList, ContractCorectieIncetareSuspendareMasterView);
            base.OnInitialize();
        }
    }
}
