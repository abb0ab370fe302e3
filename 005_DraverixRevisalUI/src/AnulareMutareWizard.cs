/*
 * Wizard over a Contract that first shows a contract list and then a master view for the operation
 * held in TipOperatie. The list's filter and row data both come from the contract state code
 * derived from TipOperatie. A new list query is supplied each time the list raises SetData. When
 * the wizard saves, the contract's state is reset first. The TipOperatie setter writes to the
 * imported list, so the imports must be filled before the property is set.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Views;
using NHibernate.Linq;
using Revisal.Entities;
using System.Linq;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using System;
using System.ComponentModel.Composition;

namespace Draverix.Revisal.UI
{
    [Export]
    [View(typeof(WizardView))]
    public class AnulareMutareWizard : WizardViewModel<Contract>
    {
        /// <summary>
        /// Backing field only; the public setter also passes the value on to ContracteList.
        /// </summary>
        private TipOperatie tipOperatie;
        [Import]
        private IContracteListViewModel ContracteList { get; set; }
        [Import]
        private IAnulareMutareMasterViewModel AnulareMutareMasterView { get; set; }

        protected override void OnInitialize()
        {
            // Subscribed before the list is added to the wizard, so the list's first data request
            // already reaches the handler below.
            ContracteList.SetData += OnContracteListSetData;
            ContracteList.Filter = Contracte.InStarea(TipOperatie.ToContractStareCod());
            AnulareMutareMasterView.DisplayName = TipOperatie.GetStringValue();
            AnulareMutareMasterView.TipOperatie = TipOperatie;
            AddItems(ContracteList, AnulareMutareMasterView);
            base.OnInitialize();
        }

        protected void OnContracteListSetData(object sender, EventArgs<IQueryable<ContractMutat>> e)
        {
            // Replaces the list's query with contracts from the current session in the state
            // mapped from TipOperatie, matching the filter set in OnInitialize.
            e.Data = UIUtils.GetContracteMutate(Session, TipOperatie.ToContractStareCod());
        }

        protected override void OnSetData()
        {
            // Tags the selected contract's current state with this wizard's operation each time
            // data is set.
            Entity.StareCurenta.TipOperatie = TipOperatie;
        }

        public override void OnSaving(bool existingEntity)
        {
            // Runs before the entity is persisted, for new and existing entities alike; the
            // existingEntity flag is ignored.
            Contracte.ReseteazaStare(Entity, Session);
        }

        public TipOperatie TipOperatie
        {
            get
            {
                return tipOperatie;
            }
            set
            {
                // The field is written before ContracteList is touched, so if ContracteList is
                // still null the value is stored but the call below throws NullReferenceException.
                tipOperatie = value;
                ContracteList.TipOperatie = value;
            }
        }
    }
}
