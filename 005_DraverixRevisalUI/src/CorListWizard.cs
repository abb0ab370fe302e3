using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Context for CorList screens
    /// </summary>
    [Export]
    [View(typeof (WizardView))]
    public class CorListWizard : ReadOnlyWizardViewModel<Cor>
    {
        /// <summary>
        /// Gets or sets the cor list.
        /// </summary>
        /// <value>The view model instance.</value>
        [Import]
        public ICorViewModel CorList { get; set; }

        /// <summary>
        /// Called when [initialize].
        /// </summary>
        protected override void OnInitialize()
        {
            // The list must be marked view-only and given its entity before AddItems, so the
            // screen is added already configured.
            CorList.IsVizualizare = true;
            CorList.Entity = NhConfiguration.Get<Contract>();
            AddItems(CorList);
            base.OnInitialize();
        }
    }
}
