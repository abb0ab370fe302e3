/*
 * Read-only wizard over localities with a single page, the imported locality list, which is added
 * before base initialization runs.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Draverix.Revisal.UI;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export]
    [Caliburn.PresentationFramework.Views.View(typeof(WizardView))]
    public class LocalitatiListWizard : ReadOnlyWizardViewModel<global::Revisal.Entities.Localitate>
    {
        /// <summary>
        /// Filled by MEF before OnInitialize uses it.
        /// </summary>
        [Import]
        public ILocalitateListViewModel LocalitateList { get; set; }

        protected override void OnInitialize()
        {
            AddItems(LocalitateList);
            base.OnInitialize();
        }
    }
}
