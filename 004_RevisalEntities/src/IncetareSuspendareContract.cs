/*
 * A contract command naming an employee's contract by CNP or other identifier, number and date,
 * plus the date of termination or suspension.
 */
using System;

namespace Revisal.Entities
{
    public class IncetareSuspendareContract : ContractCommand
    {
        public string Cnp { get; set; }
        public string NrContract { get; set; } 
        public DateTime DataContract { get; set; } 
        public DateTime DataIncetareSuspendare { get; set; }
        public override string Id
        {
            // Id is readable Romanian text for messages, and the short date follows the current
            // culture.
            get { return String.Format("contractul salariatului cu CNP/alt identificator {0}, numar contract {1}, data contract {2}", Cnp, NrContract, DataContract.ToShortDateString()); }
        }
    }
}
