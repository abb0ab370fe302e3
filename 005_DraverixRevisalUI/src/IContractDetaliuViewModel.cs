using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractDetaliuViewModel : IEntityScreen<Contract>
    {
        /// <summary>
        /// False hides the COR choice; it must be set before the screen is first shown.
        /// </summary>
        bool IsCorVisible { get; set; }
    }
}
