/*
 * Builds the rows of a contracts-per-employee report, one flat object per contract with every
 * value already formatted as text. GetContracte queries the contracts whose employee Id matches,
 * then sorts and numbers them in memory.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Report row (data set dsContract) for one contract of an employee; values are preformatted text.
    /// </summary>
    public class ContractePerSalariat
    {
        public int NrCrt { get; set; }
        public string Salariat { get; set; }
        public string NumarDataContract { get; set; }
        public string DataInceputContract { get; set; }
        public string DataSfarsitContract { get; set; }
        public string TipContract { get; set; }
        public string TipDurata { get; set; }
        public string TipNorma { get; set; }
        public string Cor { get; set; }
        public string Salariu { get; set; }
        public string StareContract { get; set; }

        /// <summary>
        /// One row per contract of the employee, numbered in contract-date order.
        /// </summary>
        public static List<ContractePerSalariat> GetContracte(Salariat salariat, ISession session)
        {
            // Local counter, so every call numbers its rows from 1.
            int nrCrt = 1;

            // ToList runs before OrderBy, so the sort and the Select run in memory, in order, and
            // nrCrt++ follows the sorted order. For example, three contracts are numbered 1, 2 and
            // 3 starting from the earliest DataContract. The final ToList evaluates the Select
            // only once, so the numbers are never bumped again by a second enumeration.
            return session.Query<Contract>()
                .Where(c => c.Salariat.Id == salariat.Id)
                .ToList()
                .OrderBy(c => c.DataContract)
                .Select(c => new ContractePerSalariat
                {
                    NrCrt = nrCrt++,
                    Salariat = salariat.ToString(),
                    NumarDataContract = c.NumarContract + "/" + c.DataContract.ToString("dd.MM.yyyy"),
                    DataInceputContract = string.Format("{0:dd.MM.yyyy}", c.DataInceputContract),
                    DataSfarsitContract = string.Format("{0:dd.MM.yyyy}", c.DataSfarsitContract),
                    TipContract = StringEnum.GetStringValue(c.TipContract),
                    TipDurata = StringEnum.GetStringValue(c.TipDurata),
                    TipNorma = StringEnum.GetStringValue(c.TipNorma),
                    Cor = c.GetCorFullName(),
                    Salariu = string.Format("{0}", c.Salariu),
                    StareContract = StringEnum.GetStringValue(c.StareCurenta.Tip)
                })
                .ToList();
        }
    }
}
