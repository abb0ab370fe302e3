/*
 * Contract subtype that adds the current move state; it is the row type of the moved-contract list
 * query.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public class ContractMutat : Contract
    {
        public ContractStareMutare StareCurentaMutare { get; set; }
    }
}
