/*
 * A wizard whose only page is the contracts list. Finishing exports the register through the
 * imported IExportRegistru using the WithPdf choice, then closes the wizard.
 */
using System;
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [View(typeof (WizardView))]
    [Export]
    public class ExportRegistruWizard : WizardViewModel<Contract>
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        public IExportRegistru ExportRegistru { get; set; }

        public Guid SalariatId { get; set; }

        public bool WithPdf { get; set; }

        protected override void OnInitialize()
        {
            AddItems(ContracteList);
            base.OnInitialize();
        }

        public override void Finish()
        {
            ExportRegistru.Export(null, WithPdf);
            TryClose();
        }

        /// <summary>
        /// Always true, so moving on never depends on the state of the page.
        /// </summary>
        public override bool CanMoveNext
        {
            get { return true; }
        }
    }
}
