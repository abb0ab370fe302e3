/*
 * Read-only wizard with the COR update screen as its only page, working on a new Cor obtained from
 * NhConfiguration.Get.
 */
namespace Draverix.Revisal.UI
{
	using System.ComponentModel.Composition;
	using global::Revisal.Entities;
	using Draverix.Revisal.UI.Common;
	using Caliburn.PresentationFramework.Views;
	using Draverix.Revisal.UI.Common.Wizard.Views;

	[Export]
	[View(typeof (WizardView))]
	public class CorUpdateWizard : ReadOnlyWizardViewModel<Cor>
	{
		[Import]
		public ICorUpdateViewModel CorUpdateView { get; set; }

		public Angajator Angajator { get; set; }

		protected override void OnInitialize()
		{
			// The entity is assigned before the page is added and before base initialization runs.
			base.Entity = NhConfiguration.Get<Cor>();
			AddItems(CorUpdateView);
			base.OnInitialize();
		}
	}
}
