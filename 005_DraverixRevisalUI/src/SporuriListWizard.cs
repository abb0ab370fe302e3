/*
 * Read-only wizard with a single step, the list of predefined bonus types (TipSporPredefinit).
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Resurse;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	[Export, View(typeof(WizardView))]
	public class SporuriListWizard : ReadOnlyWizardViewModel<TipSporPredefinit>
	{
		[Import]
		private ISporuriListViewModel SporuriList { get; set; }

		protected override void OnInitialize()
		{
			AddItems(SporuriList);
			base.OnInitialize();
		}
	}
}
