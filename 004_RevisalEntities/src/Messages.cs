/*
 * Holds the three validator message keys used by
 * ReguliContractDetasare.IsValidContractStareDataIncetare. The constructor overload chosen decides
 * which keys are set: one overload gives the detachment keys and the other the suspension keys.
 * The argument only selects the overload, and its value is never read.
 */
namespace Revisal.Entities
{
    public struct Messages
    {
        public readonly string DataInceputDataIncetare;
        public readonly string DataIncetareDataSfarsit;
        public readonly string DataIncetareNecompletata;

        public Messages(ContractStareDetasare detasare)
        {
            DataInceputDataIncetare = "{validator.Contract.IncetareDetasareDataInceputDataIncetare}";
            DataIncetareDataSfarsit = "{validator.Contract.DataIncetareDetasareDataSfarsitContract}";
            DataIncetareNecompletata = "{validator.Contract.IncetareDetasareDataIncetareNecompletata}";
        }

        public Messages(ContractStareSuspendare suspendare)
        {
            DataInceputDataIncetare = "{validator.Contract.IncetareSuspendareDataInceputDataIncetare}";
            DataIncetareDataSfarsit = "{validator.Contract.DataIncetareSuspendareDataSfarsitContract}";
            DataIncetareNecompletata = "{validator.Contract.IncetareSuspendareDataIncetareNecompletata}";
        }
    }
}
