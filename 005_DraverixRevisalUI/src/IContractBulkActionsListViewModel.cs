/*
 * Contract list screen whose heading text callers set through ListTitle.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractBulkActionsListViewModel : IListScreen<Contract>
    {
        string ListTitle { get; set; }
    }
}
