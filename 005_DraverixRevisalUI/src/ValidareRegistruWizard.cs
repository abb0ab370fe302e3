/*
 * Single-page read-only wizard over Angajator that shows the register validation page. If the
 * settings have no folder, an Angajator is registered first.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(Common.Wizard.Views.WizardView))]
    public class ValidareRegistruWizard : ReadOnlyWizardViewModel<Angajator>
    {
        [Import]
        private IValidareRegistruViewModel ValidareRegViewModel { get; set; }

        [Import]
        public ISettings Settings { get; set; }

        public bool IsPdf { get; set; }

        public ValidationResult ValidationResult { get; set; }

        protected override void OnInitialize()
        {
            if (Utils.IsNullOrEmpty(Settings.Folder))
            {
                Settings.InregistreazaAngajator();
            }
            
            // IsPdf and ValidationResult must be set before initialization, because they are
            // copied to the page only once, here.
            ValidareRegViewModel.IsPdf = IsPdf;
            ValidareRegViewModel.ValidationResult = this.ValidationResult;
            base.AddItems(ValidareRegViewModel);
            base.OnInitialize();
        }
    }
}
