/*
 * Read-only wizard for browsing employees. It shows the employee list first and then the employee
 * summary, both over a Salariat loaded through NhConfiguration.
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
    public class SalariatiListWizard : ReadOnlyWizardViewModel<Salariat>
    {
        [Import]
        private ISalariatiListViewModel SalariatList { get; set; }

        [Import]
        private ISalariatSumarViewModel SalariatSumarViewModel { get; set; }

        protected override void OnInitialize()
        {
            // The entity is loaded before the pages are added, so it is already in place when they
            // are added.
            Entity = NhConfiguration.Get<Salariat>();
            AddItems(SalariatList, SalariatSumarViewModel);
            Utils.IncludeRadiate(Session);
            base.OnInitialize();
        }
    }
}
