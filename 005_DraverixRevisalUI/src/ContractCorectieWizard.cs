/*
 * Contract correction wizard that runs in one of two modes, chosen by EsteCorectieImport before
 * initialization. In import mode it lists contracts flagged for number or suspension-basis
 * corrections and pairs them with a recording-date page that uses the contract detail view as its
 * detail. Otherwise it lists contracts in force, followed by the type, detail, bonus and summary
 * pages. Data is always tagged as a contract-conclusion operation. A valid finish in import mode
 * publishes a ContractCorectieImport event.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Caliburn.PresentationFramework.ApplicationModel;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [Caliburn.PresentationFramework.Views.View(typeof(WizardView))]
    [Export]
    public class ContractCorectieWizard : ContractWizard
    {
        public bool EsteCorectieImport { get; set; }

        [Import]
        public IDataConsemnareMasterViewModel DataConsemnareMasterView { get; set; }

        protected override void OnSetData()
        {
            base.OnSetData();
            // Runs after the base setup and tags the entity as a contract-conclusion operation in
            // both modes.
            Entity.SetTipOperatie(TipOperatie.INCHEIERE_CONTRACT);
        }

        protected override void OnInitialize()
        {
            // EsteCorectieImport must be set before activation, because the pages are chosen here.
            if (EsteCorectieImport)
            {
                // A contract qualifies if it matches either correction predicate.
                ContracteList.Filter = Utils.Or<Contract>(
                    Contracte.DeCorectatNumarContract,
                    Contracte.DeCorectatNumarContractTemeiSuspendareInvalidat);

                // In import mode the Cor field is hidden on the detail page.
                ContractDetaliuView.IsCorVisible = false;
                DataConsemnareMasterView.DisplayName = "Detalii contract";
                DataConsemnareMasterView.MasterDetail = ContractDetaliuView;

                AddItems(ContracteList, DataConsemnareMasterView);
            }
            else
            {
                ContractSumarMasterView.AddSumarStare = true;
                ContractSumarMasterView.HasDataConsemnare = true;
                ContracteList.Filter = Contracte.InVigoare;

                AddItems(ContracteList,
                         ContractTipView,
                         ContractDetaliuView,
                         ContractSporuriListView,
                         ContractSumarMasterView);
            }
            // Base initialization runs after AddItems, so all pages are already registered.
            base.OnInitialize();
        }

        public override void Finish()
        {
            base.Finish();

            // IsValid is read after base.Finish, so the event goes out only for a valid import
            // correction.
            if (EsteCorectieImport && IsValid)
                EventAggregator.Publish(new ContractCorectieImport());
        }
    }
}
