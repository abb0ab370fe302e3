/*
 * Master screen for correcting the end of a contract suspension. On initialization it places the
 * contract summary view and the correction detail view in its ViewHolder, in that order, and then
 * runs the base initialization. TipOperatie is a plain settable property that this class does not
 * read.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractCorectieIncetareSuspendareMasterViewModel))]
    public class ContractCorectieIncetareSuspendareMasterViewModel : MasterEntityScreen<Contract>, IContractCorectieIncetareSuspendareMasterViewModel
    {

        [Import]
        public IContractSumarViewModel ContractSumarView { get; set; }

        [Import]
        public IContractCorectieIncetareSuspendareViewModel ContractCorectieIncetareSuspendareView { get; set; }

        public TipOperatie TipOperatie
        {
            get;
            set;
        }


        public ContractCorectieIncetareSuspendareMasterViewModel()
        {
            DisplayName = "Corectie incetare suspendare contract";
        }

        protected override void OnInitialize()
        {
            // The summary view is added before the correction view.
            ViewHolder.Add(ContractSumarView, ContractCorectieIncetareSuspendareView);

            base.OnInitialize();
        }
    }
}
