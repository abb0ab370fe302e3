/*
 * Suspension state whose start and end dates both start as the current local time. It overrides
 * the base rules so that a suspension may follow a ContractStareDetasare that has no predecessor.
 * It also changes how the two chained dates are read from, and passed on to, neighbouring states.
 */
using System;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class ContractStareSuspendare : ContractStare, IStareTemporara
    {
        public ContractStareSuspendare()
        {
            Tip = ContractStareCod.Suspendare;
            DataInceput = DateTime.Now;
            DataSfarsit = DateTime.Now;
        }

        [NotNull]
        public virtual TemeiSuspendare TemeiLegal { get; set; }

        [Date]
        [NotNull]
        public virtual DateTime DataInceput { get; set; }

        [Date]
        public virtual DateTime? DataSfarsit { get; set; }

        [Date]
        public virtual DateTime? DataIncetare { get; set; }

        public virtual String Explicatie { get; set; }

        public override bool StarePrecedentaValida()
        {
            return base.StarePrecedentaValida() || (StarePrecedenta is ContractStareDetasare && StarePrecedenta.StarePrecedentaValida());
        }

        /// <summary>
        /// Unlike the base, it clears DataIncetareSuspendare instead of copying it, so only
        /// DataIncetareDetasare carries over from the given state.
        /// </summary>
        public override void SeteazaDateIncetareDin(ContractStare stare)
        {
            DataIncetareSuspendare = null;
            DataIncetareDetasare = stare.DataIncetareDetasare;
        }

        /// <summary>
        /// When DataIncetare is set, it becomes the target's DataIncetareSuspendare, alongside this
        /// state's DataIncetareDetasare. Otherwise both stored dates are copied as in the base.
        /// </summary>
        public override void CopiazaDateIncetareIn(ContractStare stare)
        {
            if (DataIncetare.HasValue)
            {
                stare.DataIncetareDetasare = DataIncetareDetasare;
                stare.DataIncetareSuspendare = DataIncetare;
            }
            else
                base.CopiazaDateIncetareIn(stare);
        }
    }
}
