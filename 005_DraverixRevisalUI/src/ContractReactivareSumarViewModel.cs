/*
 * Exposes the summary step for a contract reactivation state under the display name "Sumar", with
 * a settable StareIncetare property.
 */
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractReactivareSumarViewModel))]
    public class ContractReactivareSumarViewModel : EntityScreen<ContractStareReactivare>, IContractReactivareSumarViewModel
    {
        public ContractReactivareSumarViewModel()
        {
            DisplayName = "Sumar";
        }

        public ContractStareIncetare StareIncetare { get; set; }
    }
}
