/*
 * Master screen for ending a contract. On initialization it places the contract summary master
 * view and then the ending detail view in its ViewHolder, and then runs the base initialization.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractIncetareMasterViewModel))]
    public class ContractIncetareMasterViewModel : MasterEntityScreen<Contract>, IContractIncetareMasterViewModel
    {
        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public IContractIncetareViewModel ContractIncetareView { get; set; }


        public ContractIncetareMasterViewModel()
        {
            DisplayName = "Incetare contract";
        }

        protected override void OnInitialize()
        {
            ViewHolder.Add(ContractSumarMasterView, ContractIncetareView);

            base.OnInitialize();
        }
    }
}
