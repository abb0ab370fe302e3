/*
 * Edits the salary and the allowance list of the contract in Entity. Salariu and Items read the
 * entity directly, so any change lands on the contract itself. Adding creates a Spor linked to the
 * contract, lets the SporSalariu dialog fill it, and keeps it only if a Tip was set; removing
 * drops the selected one. Both raise change notification for Items, because the property returns
 * the same collection object.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Caliburn.Core.InversionOfControl;
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Salary and allowances of the contract; an allowance is picked in the SporSalariu dialog.
    /// </summary>
    [Export(typeof(IContractSporuriListViewModel))]
    public class ContractSporuriListViewModel : MasterEntityScreen<Contract>, IContractSporuriListViewModel
    {
        [Import]
        public IServiceLocator ServiceLocator { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        public ContractSporuriListViewModel()
        {
            DisplayName = "Salariu si sporuri";
        }

        public int Salariu
        {
            get { return Entity.Salariu; }
            set { Entity.Salariu = value; }
        }

        public IEnumerable<Spor> Items
        {
            get { return Entity.SporuriSalariu; }
        }

        public Spor SelectedItem { get; set; }

        /// <summary>
        /// The dialog cancels its edit when closed without choosing, so a spor left without Tip is
        /// not added.
        /// </summary>
        public void AdaugareSpor()
        {
            // The new spor comes from NhConfiguration and is not in SporuriSalariu until the check
            // below passes.
            var spor = NhConfiguration.Get<Spor>();
            spor.Contract = Entity;
            var dialog = ServiceLocator.GetInstance<ISporSalariuViewModel>();
            dialog.Entity = spor;
            WindowManager.ShowDialog(dialog);

            // A spor left without a Tip was never added to the collection, so returning here
            // leaves the contract unchanged.
            if (spor.Tip == null)
                return;

            Entity.SporuriSalariu.Add(spor);
            NotifyOfPropertyChange(() => Items);
        }

        public void StergereSpor()
        {
            if (SelectedItem == null)
                return;

            Entity.SporuriSalariu.Remove(SelectedItem);
            // Clearing the selection makes a repeated delete do nothing until a new row is chosen.
            SelectedItem = null;
            NotifyOfPropertyChange(() => Items);
        }
    }
}
