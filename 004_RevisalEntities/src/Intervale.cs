/*
 * Loads a contract's state history from its audit records and derives time intervals from it. The
 * constructor queries every ContractAudit of the contract ordered by AuditId, takes each one's
 * current state, applies the optional filter and keeps the result in StariAudit. On first read,
 * Detasari and Suspendari are computed from that list by Contracte.GetIntervale and then cached,
 * and the Incetate properties narrow them to stopped intervals. IncetariReactivate walks the list
 * backwards and turns each termination that is followed by a reactivation into a suspension-like
 * interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using System.Linq.Expressions;

namespace Revisal.Entities
{
    /// <summary>
    /// Clasa specializata pentru calcularea 
    /// intervalelor pentru stari temporare
    /// </summary>
    public class Intervale
    {
        /// <summary>
        /// Lazy caches: null until first read and never reset, so later changes to the StariAudit
        /// list are not reflected in them.
        /// </summary>
        private IList<ContractStareDetasareAudit> detasari;
        private IList<ContractStareSuspendareAudit> suspendari;

        /// <summary>
        /// Toate Starile (suspendare, detasare,
        /// activ, reactivare, incetare)
        /// </summary>
        public List<ContractStareAudit> StariAudit { get; private set; }

        /// <summary>
        /// Contractul pentru care se calculeaza
        /// intervalele
        /// </summary>
        public Contract Contract { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Intervale(Contract contract, ISession session, Expression<Func<ContractStareAudit, bool>> filter = null)
        {
            Contract = contract;

            // StariAudit is kept in AuditId order, and IncetariReactivate treats lower indexes as
            // earlier states.
            var cAudits = session.Query<ContractAudit>().Where(c => c.Entity == contract).OrderBy(c => c.AuditId).Select(c => c.StareCurenta);

            IQueryable<ContractStareAudit> q;
            // The filter is added to the IQueryable before ToList, so it becomes part of the query
            // instead of running over loaded objects.
            if (filter == null)
                q = cAudits;
            else
                q = cAudits.Where(filter);

            StariAudit = q.ToList();
        }

        /// <summary>
        /// Intervalele detasare
        /// </summary>
        public IList<ContractStareDetasareAudit> Detasari
        {
            get {
                if (detasari == null)
                    detasari = Contracte.GetIntervale<ContractStareDetasareAudit>(StariAudit);
                return detasari;
            }
        }

        /// <summary>
        /// Intervalele de suspendare
        /// </summary>
        public IList<ContractStareSuspendareAudit> Suspendari
        {
            get {
                if (suspendari == null)
                    suspendari = Contracte.GetIntervale<ContractStareSuspendareAudit>(StariAudit);
                return suspendari;
            }
        }

        /// <summary>
        /// Intervalele de suspendare incetate
        /// </summary>
        public IEnumerable<ContractStareSuspendareAudit> SuspendariIncetate
        {
            get { return Suspendari.Where(s => s.Incetata); }
        }

        /// <summary>
        /// Intervale detasare incetate
        /// </summary>
        public IEnumerable<ContractStareDetasareAudit> DetasariIncetate
        {
            get { return Detasari.Where(s => s.Incetata); }
        }

        /// <summary>
        /// Intervale detasare incetate + Intervale suspendare incetate
        /// </summary>
        public IEnumerable<IStareTemporaraAudit> SuspendariDetasariIncetate
        {
            // Suspensions come first and then secondments, and both are filtered again on every
            // enumeration.
            get { return SuspendariIncetate.Cast<IStareTemporaraAudit>().Concat(DetasariIncetate); }
        }

        /// <summary>
        /// Intervalele de reactivare
        /// </summary>
        public IEnumerable<IStareTemporaraAudit> IncetariReactivate()
        {
            // The loop stops at index 1 because a reactivation at index 0 has no earlier state to
            // pair with.
            for (int i = StariAudit.Count - 1; i > 0; i--)
            {
                ContractStareReactivareAudit reactivare = StariAudit[i] as ContractStareReactivareAudit;
                if (reactivare == null)
                    continue;

                // i jumps to the matching termination, so the loop resumes just before it and any
                // states in between are skipped. Example: [Activ, Incetare, Reactivare] starts at
                // i=2 and finds index 1, then yields one interval; the decrement makes i 0 and the
                // loop ends.
                i = StariAudit.FindLastIndex(i - 1, s => s.Tip == ContractStareCod.Incetare);
                // Without an earlier termination, no earlier reactivation could be paired either,
                // so the scan ends.
                if (i < 0)
                    break;

                // The cast relies on every state with Tip Incetare being a
                // ContractStareIncetareAudit.
                DateTime dataIncetare = ((ContractStareIncetareAudit)StariAudit[i]).DataIncetare;

                // A reactivation on the termination date yields nothing; otherwise a new, unsaved
                // suspension object spans the termination date to the reactivation date.
                if (dataIncetare != reactivare.DataReactivare)
                    yield return new ContractStareSuspendareAudit
                    {
                        DataInceput = dataIncetare,
                        DataIncetare = reactivare.DataReactivare
                    };
            }
        }
    }
}
