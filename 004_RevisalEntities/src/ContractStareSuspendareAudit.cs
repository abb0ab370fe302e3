/*
 * Records a suspension contract state as an audit snapshot and can rebuild a
 * ContractStareSuspendare from it. The copy constructor lets the base copy the shared state first,
 * then reads the suspension fields from the live entity. GetOriginal reverses this by filling an
 * instance from NhConfiguration.Get. The class also checks overlap with a detasare and implements
 * IStareTemporaraAudit for temporary-state handling.
 */
using System;
using Revisal.Entities.Utilitare;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class ContractStareSuspendareAudit : ContractStareAudit, IStareTemporaraAudit
    {
        public ContractStareSuspendareAudit()
        {
            // Tip is fixed to Suspendare here, so every instance built through this constructor
            // carries the suspension state code, including those made by Copy.
            this.Tip = ContractStareCod.Suspendare;
        }

        public ContractStareSuspendareAudit(ContractStareSuspendare other, IAuditRootInfo auditRoot)
            : base(other, auditRoot)
        {
            this.TemeiLegal = other.TemeiLegal;
            this.DataInceput = other.DataInceput;
            this.DataSfarsit = other.DataSfarsit;
            this.DataIncetare = other.DataIncetare;
            this.Explicatie = other.Explicatie;
        }

        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            // The cast throws InvalidCastException for any entity that is not a
            // ContractStareSuspendare. The suspension fields are written first, and the base then
            // restores the shared state on the same object.
            ContractStareSuspendare original = (ContractStareSuspendare)entity;
            original.TemeiLegal = this.TemeiLegal;
            original.DataInceput = this.DataInceput;
            original.DataSfarsit = this.DataSfarsit;
            original.DataIncetare = this.DataIncetare;
            original.Explicatie = this.Explicatie;
            base.SetOriginalValues(original, root);
        }

        public override ContractStare GetOriginal(IRootEntity root)
        {
            ContractStareSuspendare original = NhConfiguration.Get<ContractStareSuspendare>();
            SetOriginalValues(original, root);
            return original;
        }

        [Date]
        [NotNull]
        public virtual DateTime DataInceput { get; set; }
        [Date]
        public virtual DateTime? DataSfarsit { get; set; }
        [Date]
        public virtual DateTime? DataIncetare { get; set; }
        [NotNull]
        public virtual TemeiSuspendare TemeiLegal { get; set; }
        public virtual string Explicatie { get; set; }

        /// <summary>
        /// Verifica daca perioada de suspendare intersecteaza o suspendare / detasare individuala a salariatului
        /// </summary>
        /// <param name="detasare">Detasarea cu care se compara</param>
        /// <returns>True in caz de conflict</returns>
        public virtual bool IntersecteazaDetasare(ContractStareDetasare detasare)
        {
            // Take a suspension starting on day 10 with DataIncetare on day 20. A detasare from
            // day 1 to day 5 ends before the start and gives false, and one from day 1 to day 15
            // gives true. One starting on day 15 gives true, and one starting on day 20 or later
            // gives false. A null DataIncetare makes the lifted comparisons against it false, so
            // any detasare not ending before the start counts as overlapping.
            if (detasare.DataInceput <= this.DataInceput)
            {
                if (detasare.DataSfarsit < this.DataInceput || detasare.DataSfarsit >= this.DataIncetare)
                {
                    return false;
                }
            }

            return detasare.DataInceput <= this.DataInceput || !(detasare.DataInceput >= this.DataIncetare);
        }

        bool IStareTemporaraAudit.IsStareDupaIncetare(ContractStareAudit stare)
        {
            // Gives true only for an active or a detasare audit state; any other state type gives
            // false.
            return stare is ContractStareActivAudit || stare is ContractStareDetasareAudit;
        }

        void IStareTemporaraAudit.CorecteazaDataIncetare(ContractStareAudit stare)
        {
            // Hands this suspension and the DataIncetareSuspendare of the given state to
            // Contracte.CorecteazaDataIncetare.
            Contracte.CorecteazaDataIncetare(this, stare.DataIncetareSuspendare);
        }

        IStareTemporaraAudit IStareTemporaraAudit.Copy()
        {
            // The copy carries the three period dates and TemeiLegal only. Explicatie and the base
            // state are not copied, and Tip comes from the parameterless constructor.
            return new ContractStareSuspendareAudit()
            {
                DataInceput = this.DataInceput,
                DataSfarsit = this.DataSfarsit,
                DataIncetare = this.DataIncetare,
                TemeiLegal = this.TemeiLegal
            };
        }

        /// <summary>
        /// Marked NotMapped and derived from DataIncetare: the suspension counts as ended once
        /// DataIncetare has a value.
        /// </summary>
        [NotMapped]
        public virtual bool Incetata
        {
            get { return this.DataIncetare.HasValue; }
        }
    }
}
