/*
 * Entity screen over a Contract with IsIstoric and IsFromList flags.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractSumarViewModel : IEntityScreen<Contract>
    {
        bool IsIstoric { get; set; }

        bool IsFromList { get; set; }
    }
}
