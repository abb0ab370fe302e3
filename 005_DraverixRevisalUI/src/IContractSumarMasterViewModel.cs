/*
 * Entity screen over a Contract with four boolean flags. It also exposes settable StareIncetare,
 * StareSuspendareCorectata and StareDetasareCorectata values, each typed as its own contract state
 * entity.
 */
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    public interface IContractSumarMasterViewModel : IEntityScreen<Contract>
    {
        bool AddSumarStare { get; set; }

        bool IsIstoric { get; set; }

        bool IsFromList { get; set; }

        bool HasDataConsemnare { get; set; }

        ContractStareIncetare StareIncetare { get; set; }

        ContractStareSuspendare StareSuspendareCorectata { get; set; }

        ContractStareDetasare StareDetasareCorectata { get; set; }
    }
}
