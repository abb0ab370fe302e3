/*
 * Two-step wizard for suspending a contract. The first step picks a contract from a list limited
 * to contracts that can be suspended. The second step fills in the new suspension state.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
	[View(typeof(WizardView)), Export]
	public class ContractSuspendareWizard : StareNouaWizard<ContractStareSuspendare>
	{
		[Import]
		private IContracteListViewModel ContracteList { get; set; }
		[Import]
		private IContractSuspendareMasterViewModel ContractSuspendareMasterView { get; set; }

		/// <summary>
		/// Supplies the base wizard with the editor for the new state and marks that state as a
		/// SuspendareContract operation.
		/// </summary>
		protected override void OnSetData(out IEntityScreen<ContractStareSuspendare> stareNouaViewModel, out TipOperatie tipOperatie)
		{
			stareNouaViewModel = ContractSuspendareMasterView.ContractSuspendareView;
			tipOperatie = TipOperatie.SuspendareContract;
		}

		protected override void OnInitialize()
		{
			// The filter is set before the list is added as a step, so the list opens already
			// restricted.
			ContracteList.Filter = Contracte.DeSuspendat;

			AddItems(ContracteList, ContractSuspendareMasterView);
			base.OnInitialize();
		}
	}
}
