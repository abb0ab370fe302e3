/*
 * Holds one report row of caller-set values: a row counter, three text fields and a double amount,
 * with no logic.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI.Rapoarte
{
    public class RaportSporuri
    {
        public int NrCrt { get; set; }

        public string NumarDataContract { get; set; }

        public string Denumire { get; set; }

        public double Valoare { get; set; }

        public string Procentual { get; set; }
    }
}
