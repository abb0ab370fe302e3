/*
 * A MEF-exported read-only wizard over TipSporAngajator, displayed through the shared WizardView.
 * During initialization it adds the imported employer bonuses list view model as an item, then
 * runs the base initialization.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(WizardView))]
    public class SporuriAngajatorListWizard : ReadOnlyWizardViewModel<TipSporAngajator>
    {
        [Import]
        private ISporuriAngajatorListViewModel SporuriList { get; set; }

        protected override void OnInitialize()
        {
            AddItems(SporuriList);

            base.OnInitialize();
        }
    }
}
