/*
 * Snapshots a Spor's Tip, Valoare and IsProcent under its contract's audit and rebuilds a Spor
 * from them. The constructor expects the audit root to be a ContractAudit, and the restore path
 * expects the root entity to be a Contract. Either cast throws InvalidCastException otherwise.
 */
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class SporAudit : AuditEntity
    {
        public SporAudit()
        {
        }

        public SporAudit(Spor other, IAuditRootInfo auditRoot)
        {
            this.Tip = other.Tip;
            this.Valoare = other.Valoare;
            this.Contract = (ContractAudit)auditRoot;
            this.IsProcent = other.IsProcent;
        }

        protected virtual void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var original = (Spor)entity;
            original.Tip = this.Tip;
            original.Valoare = this.Valoare;
            original.Contract = (Contract)root;
            original.IsProcent = this.IsProcent;
        }

        public virtual Spor GetOriginal(IRootEntity root)
        {
            var original = NhConfiguration.Get<Spor>();
            SetOriginalValues(original, root);
            return original;
        }

        [NotNull]
        [Valid]
        public virtual TipSpor Tip { get; set; }

        [Min]
        [Digits(6, 2)]
        [NotNull]
        public virtual double Valoare { get; set; }

        /// <summary>
        /// Points at the owning contract's audit record, not the live Contract, and is excluded
        /// from data-contract serialization.
        /// </summary>
        [IgnoreDataMember]
        [NotNull]
        [Auditable]
        public virtual ContractAudit Contract { get; set; }

        [Optional]
        [NotNull]
        public virtual bool IsProcent { get; set; }
    }
}
