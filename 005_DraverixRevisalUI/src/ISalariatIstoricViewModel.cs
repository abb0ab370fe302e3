/*
 * List screen of SalariatAudit entities, each serving as its own view model, with an explicit
 * RefreshList.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface ISalariatIstoricViewModel : IListScreen<SalariatAudit>
    {
        void RefreshList();
    }
}
