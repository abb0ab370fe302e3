/*
 * Termination screen for a contract's ContractStareIncetare state, which inherits from
 * CorMasterEntityScreen how the Cor view is shown.
 */
namespace Draverix.Revisal.UI
{
    using System.ComponentModel.Composition;
    using Caliburn.PresentationFramework;
    using global::Revisal.Entities;
    using Draverix.Revisal.UI.Common;

    [Export(typeof(IContractAnulareIncetareViewModel))]
    public class ContractAnulareIncetareViewModel : CorMasterEntityScreen<ContractStareIncetare>, IContractAnulareIncetareViewModel
    {
        public ContractAnulareIncetareViewModel()
        {
            DisplayName = "Incetare contract";
        }
    }
}
