/*
 * Contract wizard with two pages: a contract list filtered to Contracte.Suspendate, followed by a
 * master page for the chosen TipOperatie whose display name comes from that operation. For
 * ReziliereContract and CetateNRomana, OnSaving resets the contract's state through
 * Contracte.ReseteazaStare inside the Save transaction, before the entity is written.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(Common.Wizard.Views.WizardView))]
    public class ContractSuspendareOperatiiWizard : WizardViewModel<Contract>, ITipOperatie
    {
        [Import]
        protected IContracteListViewModel ContracteList { get; set; }

        [Import]
        protected IContractSuspendareOperatiiMasterViewModel ContractSuspendareOperatiiMasterView { get; set; }

        public TipOperatie TipOperatie { get; set; }

        protected override void OnInitialize()
        {
            ContracteList.Filter = Contracte.Suspendate;
            // TipOperatie must be set before initialization, because it is copied to the master
            // page only here.
            ContractSuspendareOperatiiMasterView.TipOperatie = this.TipOperatie;
            base.AddItems(ContracteList, ContractSuspendareOperatiiMasterView);
            ContractSuspendareOperatiiMasterView.DisplayName = this.TipOperatie.GetStringValue();
        }

        /// <summary>
        /// Called when [saving].
        /// </summary>
        /// <param name="existingEntity">if set to <c>true</c> [existing entity].</param>
        public override void OnSaving(bool existingEntity)
        {
            // Any other operation saves the contract without resetting its state.
            switch (TipOperatie)
            {
                case TipOperatie.ReziliereContract:
                case TipOperatie.CetateNRomana:
                   Contracte.ReseteazaStare(Entity, Session);
                    break;
                default:
                    break;
            }

            base.OnSaving(existingEntity);
        }
    }
}
