using Caliburn.PresentationFramework.Views;
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// A wizard shown with the shared WizardView that chains three imported steps: a list, a detail
    /// screen and a summary.
    /// </summary>
    [View(typeof(WizardView))]
    [Export]
    public class ModificareSporWizard : TipSporAngajatorWizard
    {
        [Import]
        ISporuriAngajatorListViewModel SporuriList { get; set; }
        [Import]
        ISporDetaliuViewModel SporDetaliuView { get; set; }
        [Import]
        ISporSumarViewModel SporSumarView { get; set; }

        protected override void OnInitialize()
        {
            // The steps are added before the base call so they are in place, in this order, when
            // base initialisation runs.
            AddItems(SporuriList, SporDetaliuView, SporSumarView);
            base.OnInitialize();
        }
    }
}
