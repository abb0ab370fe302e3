using System.ComponentModel.Composition;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Cancels a suspension; offers the COR update when the contract has an outdated COR.
    /// </summary>
    [Export(typeof(IContractAnulareSuspendareViewModel))]
    public class ContractAnulareSuspendareViewModel : CorMasterEntityScreen<ContractStareSuspendare>, IContractAnulareSuspendareViewModel
    {
        public ContractAnulareSuspendareViewModel()
        {
            DisplayName = "Anulare suspendare contract";
        }
    }
}
