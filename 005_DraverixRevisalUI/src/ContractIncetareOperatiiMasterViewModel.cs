/*
 * Master screen for termination operations on a contract. When data is set, it writes its
 * TipOperatie onto the current state and always shows the contract summary. Incetare adds the
 * termination view, and DesfacereIndividual adds the cancellation view and asks the summary to
 * include the state.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using Caliburn.PresentationFramework.ApplicationModel;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractIncetareOperatiiMasterViewModel))]
    public class ContractIncetareOperatiiMasterViewModel : MasterEntityScreen<Contract>, IContractIncetareOperatiiMasterViewModel
    {
        public ContractIncetareOperatiiMasterViewModel()
        {

        }

        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public IContractIncetareViewModel ContractIncetareViewModel { get; set; }

        [Import]
        public IContractAnulareIncetareViewModel ContractAnulareIncetareViewModel { get; set; }

        public TipOperatie TipOperatie { get; set; }

        protected override void OnInitialize()
        {
            // Automatic vertical scrolling lets the stacked views fit.
            ViewHolder.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            base.OnInitialize();
        }



        protected override void OnSetData()
        {
            Entity.StareCurenta.TipOperatie = TipOperatie;

            ViewHolder.Add(this.ContractSumarMasterView);

            // This reads back the value assigned just above, so the switch follows the TipOperatie
            // property.
            var originalTipOperatie = Entity.StareCurenta.TipOperatie;

            switch (originalTipOperatie)
            {
                case TipOperatie.Incetare:
                    // Both branches cast the current state to ContractStareIncetare, so the
                    // contract's current state must be of that type. Any other operation type
                    // shows only the summary.
                    this.ContractIncetareViewModel.Entity = (ContractStareIncetare)this.Entity.StareCurenta;
                    ViewHolder.Add(this.ContractIncetareViewModel);
                    break;
                case TipOperatie.DesfacereIndividual:
                    this.ContractSumarMasterView.AddSumarStare = true;
                    this.ContractAnulareIncetareViewModel.Entity = (ContractStareIncetare)this.Entity.StareCurenta;
                    ViewHolder.Add(this.ContractAnulareIncetareViewModel);
                    break;
            }

            base.OnSetData();
        }
    }
}
