/*
 * Sets up a Contract wizard with two steps: a contract list, then a correction master view. Before
 * the list is added as a step, it is narrowed to contracts marked for correcting a termination of
 * secondment.
 */
using System.ComponentModel.Composition;
using Caliburn.Core;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [Export, View(typeof(WizardView))]
    public class ContractCorectieIncetareDetasareWizard : WizardViewModel<Contract>
    {
		[Import]
		private IContracteListViewModel ContracteList { get; set; }

		[Import]		
		private IContractCorectieIncetareDetasareMasterViewModel ContractCorectieIncetareDetasareMasterView { get; set; }

        protected override void OnInitialize()
        {
			// The filter is set before the items are added and before base initialization runs, so
			// the list is filtered from the start.
			ContracteList.Filter = Contracte.DeCorectatIncetareDetasare;
			AddItems(ContracteList, ContractCorectieIncetareDetasareMasterView);
			base.OnInitialize();
        }
	}
}
