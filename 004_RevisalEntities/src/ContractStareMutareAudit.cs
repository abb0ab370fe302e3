/*
 * Audit record of a contract moved to another employer's register, holding the target employer's
 * name and fiscal code, the move date and a notes field. It copies and restores like the other
 * state audits. The move kind is not stored separately: the unmapped TipMutare property reads and
 * writes it through Tip.
 */
using System;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class ContractStareMutareAudit : ContractStareAudit
    {
        public ContractStareMutareAudit()
        {
            // SchimbareGestiuneRegistru is only the default, because the TipMutare setter below
            // can overwrite Tip after construction.
            Tip = ContractStareCod.SchimbareGestiuneRegistru;
        }

        public ContractStareMutareAudit(ContractStareMutare other, IAuditRootInfo auditRoot)
            : base(other, auditRoot)
        {
            AngajatorNume = other.AngajatorNume;
            AngajatorCui = other.AngajatorCui;
            DataMutare = other.DataMutare;
            TemeiLegal = other.TemeiLegal;
        }

        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var stareMutare = (ContractStareMutare)entity;
            stareMutare.AngajatorNume = AngajatorNume;
            stareMutare.AngajatorCui = AngajatorCui;
            stareMutare.DataMutare = DataMutare;
            stareMutare.TemeiLegal = TemeiLegal;

            // The base runs after the specific fields and also writes Tip, so a restored state
            // keeps whatever move code this record holds.
            base.SetOriginalValues(entity, root);
        }

        public override ContractStare GetOriginal(IRootEntity root)
        {
            var stareMutare = NhConfiguration.Get<ContractStareMutare>();
            SetOriginalValues(stareMutare, root);
            return stareMutare;
        }

        /// <summary>
        /// Numele companiei unde se face transferul
        /// </summary>
        [NotNullNotEmpty]
        public virtual string AngajatorNume { get; set; }

        /// <summary>
        /// Cui-ul companiei unde se face transferul
        /// </summary>
        [NotNullNotEmpty, CifOrCnp]
        public virtual string AngajatorCui { get; set; }

        /// <summary>
        /// Data transferului
        /// </summary>
        [Date, NotNull]
        public virtual DateTime DataMutare { get; set; }

        /// <summary>
        /// Un camp de notite
        /// </summary>
        public virtual string TemeiLegal { get; set; }

        /// <summary>
        /// Tip mutare (utilizat doar pentru lucrul in cod)
        /// </summary>
        [NotMapped]
        public virtual TipMutare TipMutare
        {
            // Tip is the only stored value; both directions convert through Utils, so setting
            // TipMutare changes Tip directly.
            get { return Utils.ToTipMutare(Tip); }
            set { Tip = Utils.ToContractStareCod(value); }
        }
    }
}
