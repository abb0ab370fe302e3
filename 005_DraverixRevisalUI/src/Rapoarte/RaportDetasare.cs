/*
 * Holds one report row of caller-set values: an integer row counter and seven text fields, with no
 * logic, validation or formatting of its own.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI.Rapoarte
{
    public class RaportDetasare
    {
        public int NrCrt { get; set; }

        public string NumarDataContract { get; set; }

        public string DataInceput { get; set; }

        public string DataSfarsit { get; set; }

        public string DataIncetare { get; set; }

        public string AngajatorCui { get; set; }

        public string AngajatorNume { get; set; }

        public string AngajatorNationalitate { get; set; }
    }
}
