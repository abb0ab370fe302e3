/*
 * Plain entity carrying an employer's AngajatorId, Denumire, Cif, NrSalariatiActivi count and a
 * linked DetaliiAngajator record, with no logic.
 */
using uNhAddIns.Entities;
using Revisal.Entities;

namespace Draverix.Revisal.Migration
{
    public class AngajatorSummary : Entity
    {
        public int AngajatorId { get; set; }
        public string Denumire { get; set; }
        public string Cif { get; set; }
        public int NrSalariatiActivi { get; set; }
        public DetaliiAngajator DetaliiAngajator { get; set; }
    }
}
