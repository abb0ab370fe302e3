/*
 * Wizard that has the user pick an employee from the employee list and then shows that employee's
 * contract report. Both screens arrive through MEF imports and are added to the wizard in that
 * order before the base initialization runs.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(Common.Wizard.Views.WizardView))]
    internal class ContractePerSalariatWizard : ReportWizard<Salariat>
    {
        [Import]
        private ISalariatiListViewModel SalariatiList { get; set; }

        [Import]
        private IContractePerSalariatViewModel ContractePerSalariatView { get; set; }

        protected override void OnInitialize()
        {
            AddItems(SalariatiList, ContractePerSalariatView);
            base.OnInitialize();
        }
    }
}
