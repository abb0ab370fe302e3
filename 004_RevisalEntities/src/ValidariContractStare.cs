/*
 * Contract-state validators treat a state as Revisal-relevant only when its contract exists and
 * the state is not an annulment.
 */
namespace Revisal.Entities
{
    public abstract class ValidariContractStare<TStare> : Validari<TStare> where TStare : ContractStare
    {
        protected sealed override bool IsRevisal(TStare entity)
        {
            return entity.Contract.Exists && !entity.EsteAnulare();
        }
    }
}
