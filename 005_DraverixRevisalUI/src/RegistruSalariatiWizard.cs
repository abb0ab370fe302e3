/*
 * Report wizard over employees with one page, the imported register view, which is added before
 * base initialization. The class is internal but MEF still exports it.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [Export, Caliburn.PresentationFramework.Views.View(typeof(WizardView))]
    class RegistruSalariatiWizard : ReportWizard<global::Revisal.Entities.Salariat>
    {
        [Import]
        IRegistruSalariatiViewModel RegistruSalariatiView { get; set; }

        protected override void OnInitialize()
        {
            AddItems(RegistruSalariatiView);
            base.OnInitialize();
        }
    }
}
