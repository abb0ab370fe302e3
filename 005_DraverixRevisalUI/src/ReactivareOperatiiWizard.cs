/*
 * Wizard for reactivating operations on contracts. Its pages are a contract list filtered to
 * Contracte.Reactivate and then a master view.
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
    public class ReactivareOperatiiWizard : WizardViewModel<Contract>, ITipOperatie
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        private IReactivareOperatiiMasterViewModel ReactivareOperatiiMasterViewModel { get; set; }
        /// <summary>
        /// The caller must set this property before initialization, because OnInitialize copies it
        /// into the master view and uses its string value as that view's title.
        /// </summary>
        public TipOperatie TipOperatie { get; set; }

        protected override void OnInitialize()
        {
            ContracteList.Filter = Contracte.Reactivate;
            ReactivareOperatiiMasterViewModel.TipOperatie = TipOperatie; 
            AddItems(ContracteList, ReactivareOperatiiMasterViewModel);
            // The title is set after the view is added to the wizard.
            ReactivareOperatiiMasterViewModel.DisplayName = TipOperatie.GetStringValue();
            base.OnInitialize();
        }
        public override void OnSaving(bool existingEntity)
        {
            // Saving only forwards to the base behaviour.
            base.OnSaving(existingEntity);
        }
    }
}
