/*
 * Entity screen over ContractStareMutare, adding an IsOperation flag and a Strings set used for
 * display.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractMutareViewModel : IEntityScreen<ContractStareMutare>
    {
        bool IsOperation { get; set; }

        Strings DisplayStrings { get; set; }
    }
}
