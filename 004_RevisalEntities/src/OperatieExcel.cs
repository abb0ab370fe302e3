/*
 * Excel operations on employees and contracts, numbered implicitly 0 to 6 in declaration order.
 */
using Revisal.Entities;

namespace Revisal.Entities
{
    public enum OperatieExcel
    {
        AdaugareSalariat = 0,
        AdaugareContract,
        ModificareContract,
        MutareContract,
        IncetareContract,
        SuspendareContract,
        IncetareSuspendareContract,
        // Numele din meniul UI
        SalariatNou = AdaugareSalariat,
        ContractNou = AdaugareContract,
        ContractModificat = ModificareContract,
        Mutare = MutareContract,
        ContractIncetat = IncetareContract,
        ContractSuspendat = SuspendareContract,
        IncetareContractSuspendat = IncetareSuspendareContract
    }
}
