/*
 * Read-only report wizard over Salariat that shows a Salariati list page followed by a report
 * page; its Finish does nothing.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	[Export]
    [View(typeof(Common.Wizard.Views.WizardView))]
	internal class RaportSalariatWizard : ReportWizard<Salariat>
	{
        [Import]
		private ISalariatiListViewModel SalariatiList { get; set; }

	    [Import]
		private IRaportSalariatViewModel RaportSalariatView { get; set; }

		protected override void OnInitialize()
		{
			// Pages are added before base initialization runs.
			base.AddItems(SalariatiList, RaportSalariatView);
			base.OnInitialize();
		}
	}
}
