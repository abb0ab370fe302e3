/*
 * Wizard for an operation on terminated contracts. It lists only ended contracts, plus a master
 * page that receives the operation type and uses that type's text as its title. TipOperatie must
 * be set before initialization. When a death-of-employee operation is saved, the contract's state
 * is reset before the base save runs.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Caliburn.PresentationFramework.Views.View(typeof(WizardView))]
    [Export]
    public class ContractIncetareOperatiiWizard : WizardViewModel<global::Revisal.Entities.Contract>, ITipOperatie
    {
        [Import]
        IContracteListViewModel ContracteList { get; set; }

        [Import]
        IContractIncetareOperatiiMasterViewModel ContractIncetareOperatiiMasterView { get; set; }

        public global::Revisal.Entities.TipOperatie TipOperatie { get; set; }

        protected override void OnInitialize()
        {
            ContracteList.Filter = global::Revisal.Entities.Contracte.Incetate;

            // The operation type is passed on before the page is added, so the page has it when
            // the wizard starts.
            ContractIncetareOperatiiMasterView.TipOperatie = TipOperatie;
            AddItems(ContracteList, ContractIncetareOperatiiMasterView);
            (ContractIncetareOperatiiMasterView as IHaveDisplayName).DisplayName = TipOperatie.GetStringValue(false);
            base.OnInitialize();
        }

        public override void OnSaving(bool existingEntity)
        {
            // Only the death-of-employee type needs extra work; every other type goes straight to
            // the base save.
            switch (TipOperatie)
            {
                case global::Revisal.Entities.TipOperatie.INCETARE_DECESUL_SALARIATULUI:
                    global::Revisal.Entities.Contracte.ReseteazaStare(Entity, Session);
                    break;
            }
            base.OnSaving(existingEntity);
        }
    }
}
