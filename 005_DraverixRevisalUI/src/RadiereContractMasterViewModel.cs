/*
 * Master screen for the Radiere operation on a contract. It shows a contract summary, marked as
 * opened from a list, above the Radiere detail view. The check of the Radiere information is
 * delegated to that detail view, so callers need only this master.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Caliburn.PresentationFramework.ApplicationModel;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IRadiereContractMasterViewModel))]
    public class RadiereContractMasterViewModel : MasterEntityScreen<Contract>, IRadiereContractMasterViewModel
    {
        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public IRadiereContractViewModel RadiereContractView { get; set; }

        public RadiereContractMasterViewModel()
        {
            DisplayName = "Radiere contract";
        }

        /// <summary>
        /// Returns exactly what RadiereContractView.VerificatInformatiiRadiere returns. No check of
        /// its own is added here.
        /// </summary>
        public bool VerificatInformatiiRadiere()
        {
            return RadiereContractView.VerificatInformatiiRadiere();
        }

        protected override void OnInitialize()
        {
            ContractSumarMasterView.IsFromList = true;
            ViewHolder.Add(ContractSumarMasterView, RadiereContractView);
            base.OnInitialize();
        }
    }
}
