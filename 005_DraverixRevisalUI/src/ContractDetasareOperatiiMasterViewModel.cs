/*
 * Builds the master screen for a contract secondment operation from the chosen TipOperatie. The
 * contract summary view is always added first. The current state is then cast to
 * ContractStareDetasare and handed to the matching secondment, termination or cancellation view.
 * For termination and cancellation, the summary also shows the current state. Base OnSetData runs
 * after the views are assembled.
 */
using System;
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Screens;
using Caliburn.ShellFramework;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Telerik.Windows.Controls;
using uNhAddIns.Adapters;
using EventArgs = System.EventArgs;


namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractDetasareOperatiiMasterViewModel))]
    public class ContractDetasareOperatiiMasterViewModel : MasterEntityScreen<Contract>, IContractDetasareOperatiiMasterViewModel
    {
        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public IContractDetasareViewModel ContractDetasareView { get; set; }

        [Import]
        public IContractIncetareDetasareViewModel ContractIncetareDetasareView { get; set; }

        [Import]
        public IContractAnulareDetasareViewModel ContractAnulareDetasareView { get; set; }

        public TipOperatie TipOperatie { get; set; }

        protected override void OnSetData()
        {
            // TipOperatie must be set before OnSetData, because it is copied onto the current
            // state and selects the views added below.
            Entity.StareCurenta.TipOperatie = TipOperatie;

            ViewHolder.Add(ContractSumarMasterView);

            // Any other operation type adds only the summary view.
            switch (Entity.StareCurenta.TipOperatie)
            {
                case TipOperatie.Detasare:
                case TipOperatie.DetasareInStrainatate:
                    // The cast requires the current state to be a ContractStareDetasare; any other
                    // state type throws InvalidCastException.
                    ContractDetasareView.Entity = (ContractStareDetasare)Entity.StareCurenta;
                    ViewHolder.Add(ContractDetasareView);
                    break;
                case TipOperatie.IncetareDetasare:
                    // Asks the summary to include the current state's summary for this operation;
                    // the plain secondment cases leave the flag as it is.
                    ContractSumarMasterView.AddSumarStare = true;
                    ContractIncetareDetasareView.Entity = (ContractStareDetasare)Entity.StareCurenta;
                    ViewHolder.Add(ContractIncetareDetasareView);
                    break;
                case TipOperatie.AnulareDetasare:
                    ContractSumarMasterView.AddSumarStare = true;
                    ContractAnulareDetasareView.Entity = (ContractStareDetasare)Entity.StareCurenta;
                    ViewHolder.Add(ContractAnulareDetasareView);
                    break;
            }
            // Runs last so the base sees the views already added to ViewHolder.
            base.OnSetData();
        }
    }
}
