/*
 * Read-only, single-page wizard that shows the activity-domain list in view mode for the employer
 * details loaded through NhConfiguration.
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
    public class DomeniuActivitateListWizard : ReadOnlyWizardViewModel<DomeniuActivitate>
    {
        [Import]
        public IDomeniuActivitateViewModel CaenList { get; set; }

        protected override void OnInitialize()
        {
            CaenList.IsVizualizare = true;
            // The page works on a DetaliiAngajator object, not on the wizard's DomeniuActivitate
            // entity.
            CaenList.Entity = NhConfiguration.Get<DetaliiAngajator>();
            AddItems(CaenList);

            base.OnInitialize();
        }
    }
}
