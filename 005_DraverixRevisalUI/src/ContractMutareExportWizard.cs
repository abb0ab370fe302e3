using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Exports again the file of an earlier move: the user picks a move of type Tip from the list.
    /// Tip must be set before initialization.
    /// </summary>
    [Export]
    [View(typeof(WizardView))]
    public class ContractMutareExportWizard : WizardViewModel<ContractStareMutare>
    {
        public ContractStareCod Tip { get; set; }

        [Import]
        private IListaMutari ListaMutari { get; set; }

        [Import]
        private IExportAngajator ExportAngajator { get; set; }

        protected override void OnInitialize()
        {
            var tip = Tip;
            ListaMutari.Filter = m => m.Tip == tip;
            AddItems(ListaMutari);
            base.OnInitialize();
        }

        /// <summary>
        /// The list is the only step, so Finish runs once a move is selected; nothing is saved.
        /// </summary>
        public override void Finish()
        {
            var mutare = ListaMutari.SelectedItem;
            ExportAngajator.ExportMutare(mutare.AngajatorCui, mutare.DataMutare, Tip);
            TryClose();
        }
    }
}
