using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Left list of the bulk operations: the contracts that may be picked.
    /// </summary>
    [Export(typeof(IContractBulkActionsListViewModel))]
    public class ContractBulkActionsListViewModel : ListScreen<Contract>, IContractBulkActionsListViewModel
    {
        public string ListTitle
        {
            get { return DisplayName; }
            set { DisplayName = value; }
        }
    }
}
