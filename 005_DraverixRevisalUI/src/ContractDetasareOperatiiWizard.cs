/*
 * Wizard for operations on detached contracts. The first step lists only detached contracts, and
 * the second is the operations view, which receives this wizard's TipOperatie and shows its string
 * value as its title. TipOperatie must be set before initialization, because it is copied then.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Views;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(WizardView))]
    public class ContractDetasareOperatiiWizard : WizardViewModel<Contract>, ITipOperatie
    {
        [Import]
        private IContracteListViewModel ContracteList { get; set; }

        [Import]
        private IContractDetasareOperatiiMasterViewModel ContractDetasareOperatiiMasterView { get; set; }

        public TipOperatie TipOperatie
        {
            get;
            set;
        }

        protected override void OnInitialize()
        {
            ContracteList.Filter = Contracte.Detasate;
            ContractDetasareOperatiiMasterView.TipOperatie = TipOperatie;
            AddItems(ContracteList, ContractDetasareOperatiiMasterView);

            ContractDetasareOperatiiMasterView.DisplayName = ((TipOperatie)TipOperatie).GetStringValue();

            base.OnInitialize();
        }

        public override void OnSaving(bool existingEntity)
        {
            // Only the two end-of-detachment modification operations reset the contract's state
            // before the base save; every other operation saves unchanged.
            switch (TipOperatie)
            {
                case TipOperatie.IncetareDetasareModificare:
                case TipOperatie.IncetareDetasareModificareDurata:
                    Contracte.ReseteazaStare(Entity, Session);
                    break;
                default:
                    break;
            }
            base.OnSaving(existingEntity);
        }        
    }
}
