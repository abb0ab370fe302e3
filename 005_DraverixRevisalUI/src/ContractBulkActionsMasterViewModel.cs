/*
 * Shows two contract lists side by side, one to pick from and one holding the contracts to act on,
 * and moves a contract between them when an item in either list is activated. Filter, the messages
 * and the titles forward to the imported child lists, so they work only after MEF has set those
 * imports. ContracteDeOperat gives callers the set to process: every item of the source list when
 * OperateAll is on, otherwise the picked contracts. SelectAll asks for confirmation before
 * switching to OperateAll and raising GoNext.
 */
namespace Draverix.Revisal.UI
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Controls;
    using Caliburn.PresentationFramework.ApplicationModel;
    using Caliburn.ShellFramework.Questions;
    using Caliburn.Core.Datastructures;
    using System.ComponentModel.Composition;
    using global::Revisal.Entities;
    using Draverix.Revisal.UI.Common;

    [Export(typeof(IContractBulkActionsMasterViewModel))]
    public class ContractBulkActionsMasterViewModel : MasterEntityScreen<Contract>, IContractBulkActionsMasterViewModel
    {
        /// <summary>
        /// The empty default handler lets GoNext be raised without a null check.
        /// </summary>
        public event EventHandler GoNext = delegate { };

        [Import]
        IContractBulkActionsListViewModel ContracteList
        {
            get;
            set;
        }
        [Import]
        IContractBulkActionsSelectedListViewModel ContracteSelectedList
        {
            get;
            set;
        }
        [Import]
        public IWindowManager WindowManager { get; set; }

        public string OperateAllMessage { get; set; }

        public Expression<Func<Contract, bool>> Filter 
        {
            get
            {
                return ContracteList.Filter;
            }
            set
            {
                ContracteList.Filter = value;
            }
        }

        public string AlreadySelectedMessage
        {
            get
            {
                return ContracteSelectedList.AlreadySelectedMessage;
            }
            set
            {
                ContracteSelectedList.AlreadySelectedMessage = value;
            }
        }

        public string SelectedListTitle { get { return ContracteSelectedList.SelectedListTitle; } set { ContracteSelectedList.SelectedListTitle = value; } }
        public string ListTitle { get { return ContracteList.ListTitle; } set { ContracteList.ListTitle = value; } }


        /// <summary>
        /// OperateAll decides the source: after a confirmed SelectAll this returns the source
        /// list's Items rather than only the picked entries.
        /// </summary>
        public IQueryable<Contract> ContracteDeOperat
        {
            get 
            {
                if (ContracteSelectedList.OperateAll)
                {
                    return this.ContracteList.Items;
                }
                else
                {
                    return this.ContracteSelectedList.ContracteDeOperat;
                }
            }
        }        

        protected override void OnInitialize()
        {
            DisplayName = "Lista contracte";
            ViewHolder.Orientation = Orientation.Horizontal;
            ViewHolder.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            ViewHolder.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            ViewHolder.Add(ContracteList, ContracteSelectedList);
            // Activating an item in the source list adds its selected contract to the picked list,
            // and activating one in the picked list removes it.
            ContracteList.ItemActivated += OnContracteListTransferAdd;
            ContracteSelectedList.ItemActivated += OnContracteListTransferRemove;

            base.OnInitialize();
        }

        protected void OnContracteListTransferAdd(object sender, EventArgs e)
        {
            this.ContracteSelectedList.AddContract(this.ContracteList.SelectedItem);
        }

        protected void OnContracteListTransferRemove(object sender, EventArgs e)
        {
            this.ContracteSelectedList.RemoveContract(this.ContracteSelectedList.SelectedItem);
        }

        public void SelectAll()
        {
            // The callback acts only on Yes. OperateAll is set before GoNext fires, so GoNext
            // handlers already see ContracteDeOperat returning the whole list, and the picked list
            // is selected afterwards.
            WindowManager.ShowMessageBox(OperateAllMessage, "ReviSal", (answer) => 
            { 
                if(answer == Answer.Yes)
                {
                    ContracteSelectedList.OperateAll = true;
                    GoNext(null, null);
                    ContracteSelectedList.SelectAll();
                }
            }, Answer.Yes, Answer.No);
        }

        public void DeselectAll()
        {
            // OperateAll is turned off first, so ContracteDeOperat falls back to the picked
            // contracts.
            ContracteSelectedList.OperateAll = false;
            ContracteSelectedList.DeselectAll();
        }
    }
}
