/*
 * Base wizard for editing a Contract across the imported list, type, detail, bonus and summary
 * pages. When data is set, it records the contract's number and date and works out which employer
 * settings the contract will need refreshed. Moving past the detail page is refused if the same
 * number and date already exist in the database. Saving an existing contract records any replaced
 * number or date, and a valid finish applies the settings worked out at load.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Caliburn.ShellFramework;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Draverix.Revisal.UI.Properties;

namespace Draverix.Revisal.UI
{
    public class ContractWizard : WizardViewModel<Contract>
    {
        /// <summary>
        /// Values at load time, which OnSaving compares against to detect edits.
        /// </summary>
        private string numarVechi;
        private DateTime dataVeche;
        /// <summary>
        /// Built from the contract as it was loaded, not as edited, and used only in Finish.
        /// </summary>
        private SetariContract setariContract;

        [Import]
        public IContracteListViewModel ContracteList { get; set; }

        [Import]
        public IContractTipViewModel ContractTipView { get; set; }

        [Import]
        public IContractDetaliuViewModel ContractDetaliuView { get; set; }

        [Import]
        public IContractSporuriListViewModel ContractSporuriListView { get; set; }

        [Import]
        public IContractSumarMasterViewModel ContractSumarMasterView { get; set; }

        [Import]
        public ISettings Settings { get; set; }

        protected override void OnSetData()
        {
            setariContract = new SetariContract(Entity);

            dataVeche = Entity.DataContract;
            numarVechi = Entity.NumarContract;
        }

        protected override void OnMovingNext(ref bool cancel)
        {
            // The duplicate check runs only when leaving the detail page, where the number and
            // date are entered.
            if (ActiveItem == ContractDetaliuView && Contracte.ExistsInDatabase(Entity, Session))
            {
                WindowManager.ShowMessageBox(
                    string.Format(
                        "Contractul cu numarul {0} si data incheiere contract {1} exista deja in baza de date",
                        Entity.NumarContract, Entity.DataContract.ToShortDateString()));
                cancel = true;
            }
            else
            {
                base.OnMovingNext(ref cancel);
            }
        }

        public override void OnSaving(bool existingEntity)
        {
            if (existingEntity && Entity.DataContract != dataVeche)
            {
                // The old date is stored in the sortable invariant "s" form (yyyy-MM-ddTHH:mm:ss),
                // so it reads the same under any culture.
                Entity.DateContractVechi = Utils.AddNewValue(Entity.DateContractVechi,
                                                             dataVeche.ToString("s", CultureInfo.InvariantCulture));
            }
            if (existingEntity && Entity.NumarContract != numarVechi)
            {
                Entity.NumereContractVechi = Utils.AddNewValue(Entity.NumereContractVechi, numarVechi);
            }
        }

        public override void Finish()
        {
            base.Finish();

            // Settings change only when base.Finish left the wizard valid.
            if (IsValid)
                Settings.UpdateSettings(setariContract, Session);
        }
    }
}
