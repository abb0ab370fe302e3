/*
 * Entity screen over a Contract that holds another Contract entity screen as MasterDetail.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IDataConsemnareMasterViewModel : IEntityScreen<Contract>
    {
        IEntityScreen<Contract> MasterDetail { get; set; }
    }
}
