/*
 * A contract command naming an employee's contract by CNP or other identifier, number and date,
 * with its old and new ContractStare states.
 */
using System;

namespace Revisal.Entities
{
    public class SuspendareContract : ContractCommand
    {
        public string Cnp { get; set; }
        public string NrContract { get; set; } 
        public DateTime DataContract { get; set; } 
        public ContractStare StareContractVeche { get; set; }
        public ContractStare StareContractNoua { get; set; }
        public override string Id
        {
            // Id gives readable text for messages and omits both states.
            get { return String.Format("contractul salariatului cu CNP/alt identificator {0}, numar contract {1}, data contract {2}", Cnp, NrContract, DataContract.ToShortDateString()); }
        }
    }
}
