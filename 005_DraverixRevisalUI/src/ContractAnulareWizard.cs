/*
 * Two-page wizard over Contract. The contract list's data is replaced with the result of DeAnulat
 * before display, and the summary page follows with its state section enabled.
 */
namespace Draverix.Revisal.UI
{
	using System.ComponentModel.Composition;
	using Caliburn.PresentationFramework.ApplicationModel;
	using Caliburn.PresentationFramework.Views;
	using Caliburn.ShellFramework;
	using global::Revisal.Entities;
	using Draverix.Revisal.UI.Common;
	using Draverix.Revisal.UI.Common.Wizard.Views;

	[Export]
	[View(typeof (WizardView))]
	public class ContractAnulareWizard : WizardViewModel<Contract>
	{
		[Import]
		private IContracteListViewModel ContracteList { get; set; }

		[Import]
		private IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

		protected override void OnInitialize()
		{
			// The handler replaces e.Data in place, so the list shows only what DeAnulat returns
			// from the data it was given.
			ContracteList.SetData +=
				(sender, e) =>
				e.Data = (e.Data.DeAnulat());

			ContractSumarMasterView.AddSumarStare = true;

			AddItems(ContracteList, ContractSumarMasterView);

			base.OnInitialize();
		}
	}
}
