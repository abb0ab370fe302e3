/*
 * Keeps the contracts picked for a bulk contract operation, or a flag meaning the operation covers
 * all contracts. Add and remove calls edit the private list and refresh the screen, whose items
 * OnQuery rebuilds from that list; SelectAll switches to all-contracts mode and empties the list.
 * OnInitialize must run first, since it creates the list.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Draverix.Revisal.UI.Common;
using System.ComponentModel.Composition;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractBulkActionsSelectedListViewModel))]
    public class ContractBulkActionsSelectedListViewModel : ListScreen<Contract>, IContractBulkActionsSelectedListViewModel
    {

        [Import]
        public IWindowManager WindowManager { get; set; }
        private List<Contract> ContracteSelectate { get; set; }
        public string AlreadySelectedMessage { get; set; }
        public string SelectedListTitle { get; set; }
        public bool OperateAll { get; set; }
        public bool NotOperateAll
        {
            get { return !OperateAll; }
        }
        public IQueryable<Contract> ContracteDeOperat 
        {
            get { return ContracteSelectate.AsQueryable(); }
        }

        protected override void OnInitialize()
        {
            // Safe before the list exists, because passing false never touches the list.
            SetTransferMode(false);
            ContracteSelectate = new List<Contract>();

            base.OnInitialize();
        }

        protected override void OnQuery()
        {
            Items =  ContracteSelectate.AsQueryable();
        }

        public void AddContract(Contract item)
        {
            // Picking one contract after SelectAll leaves all-contracts mode, so the list then
            // holds only this contract.
            SetTransferMode(false);
            // A duplicate, judged by Contract equality, is not added; the user gets
            // AlreadySelectedMessage instead.
            if (!ContracteSelectate.Contains(item))
            {
                ContracteSelectate.Add(item);
                RefreshList();
            }
            else
            {
                WindowManager.ShowMessageBox(AlreadySelectedMessage, "ReviSal");
            }
        }

        public void RemoveContract(Contract item)
        {
            ContracteSelectate.Remove(item);
            RefreshList();
        }

        public void DeselectAll()
        {
            ContracteSelectate.Clear();
            SetTransferMode(false);
            RefreshList();
        }

        public void SelectAll()
        {
            SetTransferMode(true);
            RefreshList();
        }

        private void SetTransferMode(bool operateAll)
        {
            // Selecting all empties the explicit picks, so both modes never hold at once.
            if (operateAll)
            {
                ContracteSelectate.Clear();
            }
            OperateAll = operateAll;
            // NotOperateAll is derived from OperateAll, so bound views need both notifications.
            NotifyOfPropertyChange(() => OperateAll);
            NotifyOfPropertyChange(() => NotOperateAll);
        }
    }
}
