/*
 * Holds one report row of caller-set values: an integer row counter and five text fields, with no
 * formatting or checks of its own.
 */
using Revisal.Entities;

namespace Draverix.Revisal.UI.Rapoarte
{
    public class RaportSuspendare
    {
        public int NrCrt { get; set; }

        public string NumarDataContract { get; set; }

        public string DataInceput { get; set; }

        public string DataSfarsit { get; set; }

        public string DataIncetare { get; set; }

        public string TemeiSuspendare { get; set; }
    }
}
