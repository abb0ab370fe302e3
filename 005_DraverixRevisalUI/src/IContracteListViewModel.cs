/*
 * List screen that filters Contract entities and shows ContractMutat view models, which must
 * derive from Contract. It adds RefreshList and a settable TipOperatie.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContracteListViewModel : IListScreen<Contract, ContractMutat>
    {
        void RefreshList();

        TipOperatie TipOperatie { get; set; }
    }
}
