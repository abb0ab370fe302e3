/*
 * Read-only wizard for browsing an employee's history. The steps run from the employee list to
 * that employee's audit list to a summary in history mode. Moving on from the list filters the
 * audit list to the chosen employee. Moving on from any other step passes the original of the
 * selected audit entry to the summary.
 */
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
	[System.ComponentModel.Composition.Export]
	[View(typeof(WizardView))]
	public class SalariatIstoricWizard : ReadOnlyWizardViewModel<global::Revisal.Entities.SalariatAudit>
	{
		[System.ComponentModel.Composition.Import]
		private ISalariatiListViewModel SalariatList { get; set; }

		[System.ComponentModel.Composition.Import]
		private ISalariatIstoricViewModel SalariatIstoricList { get; set; }

		[System.ComponentModel.Composition.Import]
		private ISalariatSumarViewModel SumarViewModel { get; set; }

		protected override void OnInitialize()
		{
			// History mode is set before the summary is added as a step.
			SumarViewModel.IsIstoric = true;
			AddItems(SalariatList, SalariatIstoricList, SumarViewModel);
			global::Revisal.Entities.Utils.IncludeRadiate(Session);
			base.OnInitialize();
		}

		protected override void OnMovingNext(ref bool cancel)
		{
			if (ActiveItem == SalariatList)
			{
				// The id is copied to a local so the filter lambda compares against a fixed value;
				// a later change of selection in the list does not alter the filter.
				var salariatId = SalariatList.SelectedItem.Id;
				SalariatIstoricList.Filter = s => s.Entity.Id == salariatId;
				SalariatIstoricList.RefreshList();
			}
			else
			{
				// Only this branch calls the base method; leaving the list step refilters and
				// refreshes instead.
				base.OnMovingNext(ref cancel);
				SumarViewModel.Entity = SalariatIstoricList.SelectedItem.GetOriginal();
			}
		}
	}
}
