/*
 * Sets up a one-page wizard for adding an employer bonus type. It takes a TipSporAngajator from
 * NhConfiguration and puts the detail page in place before the base wizard initialises.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Filters;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [View(typeof (Common.Wizard.Views.WizardView))]
    [Export]
    public class AdaugareSporWizard : TipSporAngajatorWizard
    {
        [Import]
        private ISporDetaliuViewModel SporDetaliuView { get; set; }

        protected override void OnInitialize()
        {
            Entity = NhConfiguration.Get<TipSporAngajator>();
            AddItems(SporDetaliuView);
            base.OnInitialize();
        }
    }
}
