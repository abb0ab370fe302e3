/*
 * Summary screen for a ContractStareIncetare state; it only sets its display name.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractIncetareSumarViewModel))]
    public class ContractIncetareSumarViewModel : EntityScreen<ContractStareIncetare>, IContractIncetareSumarViewModel
    {
        public ContractIncetareSumarViewModel()
        {
            DisplayName = "Sumar";
        }
    }
}
