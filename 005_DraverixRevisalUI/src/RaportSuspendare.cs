/*
 * Builds one employee's contract suspension report. One NHibernate query fetches ended suspensions
 * from the audit table, and another fetches still-open suspensions from the current table, each
 * ordered by start date. Both are projected into RaportSuspendare rows, run with ToList, and then
 * formatted in memory with a date-range label, a legal-basis name and a "number/date" contract
 * label. Ended rows come first and open rows after them, with NrCrt numbering them consecutively
 * from 1 across both groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
    public class RaportSuspendare
    {
        public virtual ContractStare StareCurentaObj { get; set; }
        public virtual string StareCurenta { get; set; }
        public virtual DateTime DataC { get; set; }
        public virtual Nullable<DateTime> DataS { get; set; }
        public virtual Cor Cor { get; set; }
        public virtual DateTime DataStop { get; set; }
        public virtual string Suspendare { get; set; }
        public virtual TemeiSuspendare Temei { get; set; }
        public virtual string TemeiDenumire { get; set; }
        public virtual DateTime DataContract { get; set; }
        public virtual string NumarContract { get; set; }
        public virtual int NrCrt { get; set; }

        /// <summary>
        /// Combines both queries into one numbered list for the given employee; the session must be
        /// open while the queries run.
        /// </summary>
        public static List<RaportSuspendare> GetSuspendare(Salariat salariat, NHibernate.ISession session)
        {
            // Shared by both loops, so open suspensions continue the numbering after the ended
            // ones instead of restarting at 1.
            int Nrcrt = 0;
            var lstRap = new List<RaportSuspendare>();

            //selectez toate contractele individuale cu stare suspendata in datatabela ContractStareSuspendareAudit
            var Contracte = (from ca in session.Query<global::Revisal.Entities.Contract>()
                             join csa in session.Query<global::Revisal.Entities.ContractStareSuspendareAudit>()
                             on ca equals csa.Contract.Entity
                             select new
                             {
                                 ca,
                                 csa
                             }).OrderBy(h => h.csa.DataInceput)
                             .Where(h => h.ca.Salariat == salariat && h.csa.DataIncetare != null);

            //selectez toate contractele si suspendarile active (DataIncetare == null) din datatabela ContractStareSuspendare
            // aceste rezultate trebuie sa apara in raport chiar daca nu sunt in ContractStareSuspendareAudit
            var Suspendate = (from ca in session.Query<global::Revisal.Entities.Contract>()
                              join csa in session.Query<global::Revisal.Entities.ContractStareSuspendare>()
                              on ca equals csa.Contract
                              select new
                              {
                                  ca,
                                  csa
                              }).OrderBy(h => h.csa.DataInceput).Where(h => h.ca.Salariat == salariat)
                              .Where(h => h.csa.DataIncetare == null);

            // A missing planned end date (DataSfarsit) becomes DateTime.MaxValue, which later
            // marks the suspension as open-ended.
            var rez = from h in Contracte
                      select new RaportSuspendare
                      {
                          DataC = h.csa.DataInceput,
                          DataS = h.csa.DataIncetare,
                          DataStop = h.csa.DataSfarsit ?? DateTime.MaxValue,
                          Temei = h.csa.TemeiLegal,
                          Suspendare = null,
                          NumarContract = h.ca.NumarContract,
                          DataContract = h.ca.DataContract,
                      };

            var rez1 = from h in Suspendate
                       select new RaportSuspendare
                       {
                           DataC = h.csa.DataInceput,
                           DataS = h.csa.DataIncetare,
                           DataStop = h.csa.DataSfarsit ?? DateTime.MaxValue,
                           Temei = h.csa.TemeiLegal,
                           Suspendare = null,
                           NumarContract = h.ca.NumarContract,
                           DataContract = h.ca.DataContract,
                       };

            // Materializing here runs both queries; every step after this edits the returned
            // objects in memory.
            var lstRapuri = rez.ToList();
            var lstRapuri1 = rez1.ToList();

            for (int i = 0; i < lstRapuri.Count(); i++)
            {
                // The actual end date replaces the planned one, so the label shows when the
                // suspension really stopped.
                if (lstRapuri[i].DataS != null)
                {
                    lstRapuri[i].DataStop = (DateTime)lstRapuri[i].DataS;
                }

                // For example, DataC 01.03.2020 and DataS 15.04.2020 give "01.03.2020 -
                // 15.04.2020".
                lstRapuri[i].Suspendare = lstRapuri[i].DataC.ToString("dd.MM.yyyy")
                    + " - "
                    + lstRapuri[i].DataStop.ToString("dd.MM.yyyy");
                lstRapuri[i].TemeiDenumire = StringEnum.GetExtraInfo(lstRapuri[i].Temei);
                // For example, contract "123" dated 05.01.2019 becomes "123/05.01.2019".
                lstRapuri[i].NumarContract = lstRapuri[i].NumarContract
                + "/" + lstRapuri[i].DataContract.ToString("dd.MM.yyyy");
                lstRapuri[i].NrCrt = Nrcrt + 1;
                lstRap.Add(lstRapuri[i]);
                Nrcrt = Nrcrt + 1;
            }

            for (int i = 0; i < lstRapuri1.Count(); i++)
            {
                if (lstRapuri1[i].DataS == null)
                {
                    // Compares calendar dates only. A planned end of 10.01.2020 that is already
                    // past gives "01.03.2019 - 10.01.2020".
                    if (lstRapuri1[i].DataStop.Date < DateTime.Now.Date)
                    { lstRapuri1[i].Suspendare = lstRapuri1[i].DataC.ToString("dd.MM.yyyy")
                    + " - "
                    + lstRapuri1[i].DataStop.ToString("dd.MM.yyyy");
                    }
                }

                if (lstRapuri1[i].DataS == null)
                {
                    // Covers today and later, including the MaxValue fallback, so an open
                    // suspension with no planned end reads "01.03.2020 - Prezent".
                    if (lstRapuri1[i].DataStop.Date >= DateTime.Now.Date)
                    {
                        lstRapuri1[i].Suspendare = lstRapuri1[i].DataC.ToString("dd.MM.yyyy")
                        + " - "
                        + "Prezent";
                    }
                }


                // The legal-basis name comes from StringEnum.GetExtraInfo, as it does for the
                // ended rows above.
                lstRapuri1[i].TemeiDenumire = StringEnum.GetExtraInfo(lstRapuri1[i].Temei);
                lstRapuri1[i].NumarContract = lstRapuri1[i].NumarContract
                + "/" + lstRapuri1[i].DataContract.ToString("dd.MM.yyyy");
                lstRapuri1[i].NrCrt = Nrcrt + 1;
                lstRap.Add(lstRapuri1[i]);
                Nrcrt = Nrcrt + 1;
            }


            // Returns a new list copy of the combined rows, with ended suspensions before open
            // ones.
            return lstRap.ToList();



        }

    }
}
