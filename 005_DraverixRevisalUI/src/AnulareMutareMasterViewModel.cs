/*
 * Builds the master screen for one Contract by stacking two MEF-imported views: a contract summary
 * view, then the view that works on the contract's current mutation state.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.DataBinding;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IAnulareMutareMasterViewModel))]
    public class AnulareMutareMasterViewModel : MasterEntityScreen<Contract>, IAnulareMutareMasterViewModel
    {
        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public IAnulareMutareViewModel AnulareMutareView { get; set; }

        public TipOperatie TipOperatie  { get; set; }

        protected override void OnSetData()
        {
            ContractSumarMasterView.AddSumarStare = true;
            ViewHolder.Add(ContractSumarMasterView);

            // StareCurenta must hold a ContractStareMutare here; any other state type makes this
            // cast throw InvalidCastException.
            AnulareMutareView.Entity = (ContractStareMutare)Entity.StareCurenta;
            AnulareMutareView.DisplayName = TipOperatie.GetStringValue();
            ViewHolder.Add(AnulareMutareView);
            base.OnSetData();
        }
    }
}
