using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Read-only summary of the current employer.
    /// </summary>
    [Export]
    [View(typeof(WizardView))]
    public class VizualizareInformatiiAngajatorWizard : ReadOnlyWizardViewModel<Angajator>
    {
        [Import]
        private ISumarAngajatorMasterViewModel SumarViewModel { get; set; }

        protected override void OnInitialize()
        {
            // Added first: the wizard's session is the one of its first screen.
            AddItems(SumarViewModel);
            Entity = UIUtils.Angajator(Session);
            base.OnInitialize();
        }
    }
}
