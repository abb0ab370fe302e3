/*
 * Runs a step-by-step wizard that creates a new Contract. OnInitialize builds the entity and the
 * step list, OnListMovingNext takes the employee picked in a list step, and OnMovingNext checks
 * the entered details before the wizard advances. When no SalariatId is supplied, an
 * employee-selection step is put in front; otherwise the employee is loaded from the NHibernate
 * session at start. Both checks in OnMovingNext run only when leaving the detail step.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.DataBinding;
using Caliburn.PresentationFramework.Screens;
using Caliburn.PresentationFramework.Views;
using Caliburn.ShellFramework;
using NHibernate.Linq;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(WizardView))]
    public class ContractAdaugareWizard : WizardViewModel<Contract>
    {
        /// <summary>
        /// Set this before initialization to skip the employee-selection step; Guid.Empty means the
        /// user picks the employee.
        /// </summary>
        public System.Guid SalariatId { get; set; }

        [Import]
        ISalariatiListViewModel SalariatiList { get; set; }

        [Import]
        IContractTipViewModel ContractTipView { get; set; }

        [Import]
        IContractDetaliuViewModel ContractDetaliuView { get; set; }

        [Import]
        IContractSporuriListViewModel ContractSporuriListView { get; set; }

        [Import]
        IContractSumarMasterViewModel ContractSumarMasterView { get; set; }


        protected override void OnInitialize()
        {
            Entity = Contracte.CreateContract();
            ContractSumarMasterView.HasDataConsemnare = true;
            // The steps run in this order, and the summary step comes last with HasDataConsemnare
            // already set on it.
            AddItems(new INhScreen[] { ContractTipView,ContractDetaliuView,ContractSporuriListView,ContractSumarMasterView });

            if (SalariatId == System.Guid.Empty)
            {
                InsertItem(SalariatiList,0);
                ActivateFirstItem();
            }
            else
            {
                // First throws if no Salariat with this Id is found in the session.
                Entity.Salariat = Session.Query<Salariat>().Where(s => s.Id == SalariatId).First();
            }

            base.OnInitialize();

        }

        protected override void OnListMovingNext(object selectedItem)
        {
            Entity.Salariat = (Salariat) selectedItem;
        }

        protected override void OnMovingNext(ref bool cancel)
        {
            // Blocks advancing when Contracte.ExistsInDatabase reports a match; the message shows
            // NumarContract and DataContract.
            if (ActiveItem == ContractDetaliuView && Contracte.ExistsInDatabase(Entity, Session))
            {
                WindowManager.ShowMessageBox(String.Format("Contractul cu numarul {0} si data incheiere contract {1} exista deja in baza de date", Entity.NumarContract, Entity.DataContract.ToShortDateString()));
                cancel = true;
                return;
            }

            // validare: un salariat sa nu poata avea mai multe contracte cu norma intreaga in executare decat cel mult unul la Cod CAEN

            if (ActiveItem == ContractDetaliuView&& Contracte.IsNormaIntreagaPePerioadaSuspendarilorNormaIntreaga(Entity, Contracte.Suspendat(Entity)))
            {
                // Starts true, so advancing is allowed unless the answer callback records
                // something other than OK.
                var result = true;
            WindowManager.ShowMessageBox("Atentie! Un salariat nu poate avea mai multe contracte de munca cu norma intreaga, in executare, la acelasi angajator.  Prezentul contract, incheiat cu norma intreaga, poate ramane in executare numai pe perioada de suspendare a celuilalt (celorlalte) contract(e) cu norma intreaga detinut(e) de catre salariat la acest angajator. \n\n Doriti sa continuati?",
                                              "Info", answer => result = answer == Caliburn.ShellFramework.Questions.Answer.OK, Caliburn.ShellFramework.Questions.Answer.OK, Caliburn.ShellFramework.Questions.Answer.Cancel);
                cancel = !result;
                // Either warning returns here, so base.OnMovingNext is not called on that step.
                return;
            }
            base.OnMovingNext(ref cancel);
        }

    }
}
