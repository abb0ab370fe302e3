/*
 * Snapshots a contract state into an audit record and rebuilds a live ContractStare from such a
 * record. The copy constructor takes values from a ContractStare, turns its previous state into an
 * audit through Utils.GetAuditInstance with the same audit root, and links the record to that root
 * cast to ContractAudit. GetOriginal works the other way: it gets a fresh instance from
 * NhConfiguration, then SetOriginalValues writes the fields back, rebuilds the previous-state
 * chain recursively and attaches the contract root. Subclasses override both methods, set their
 * own fields and then call the base.
 */
using System;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    /// <summary>
    /// Entitati ce determina starea contractului de munca persoana fizica
    /// </summary>
    [KnownType(typeof(ContractStareMutareAudit))]
    [KnownType(typeof(ContractStareReactivareAudit))]
    [KnownType(typeof(ContractStareDetasareAudit))]
    [KnownType(typeof(ContractStareSuspendareAudit))]
    [KnownType(typeof(ContractStareIncetareAudit))]
    [KnownType(typeof(ContractStareActivAudit))]
    public class ContractStareAudit : AuditEntity
    {
        public ContractStareAudit() { }

        /// <summary>
        /// auditRoot must be a ContractAudit, otherwise the cast to ContractAudit below throws
        /// InvalidCastException.
        /// </summary>
        public ContractStareAudit(ContractStare other, IAuditRootInfo auditRoot)
        {
            Tip = other.Tip;
            TipOperatie = other.TipOperatie;
            // The same audit root is passed on, so every state in the previous-state chain points
            // at one contract audit.
            StarePrecedenta = (ContractStareAudit)Utils.GetAuditInstance(other.StarePrecedenta, auditRoot);
            Contract = (ContractAudit)auditRoot;
            DataIncetareSuspendare = other.DataIncetareSuspendare;
            DataIncetareDetasare = other.DataIncetareDetasare;
        }

        protected virtual void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var stareContract = (ContractStare)entity;
            stareContract.Tip = Tip;
            stareContract.TipOperatie = TipOperatie;
            // Recursion: each previous state rebuilds its own predecessor, and a null
            // StarePrecedenta ends the chain.
            stareContract.StarePrecedenta = StarePrecedenta == null ? null : StarePrecedenta.GetOriginal(root);
            // root must be a Contract, and the rebuilt state points at the live contract rather
            // than at the audit.
            stareContract.Contract = (Contract)root;
            stareContract.DataIncetareSuspendare = DataIncetareSuspendare;
            stareContract.DataIncetareDetasare = DataIncetareDetasare;
        }

        /// <summary>
        /// Virtual so that each subclass can ask for its own concrete type, after which
        /// SetOriginalValues dispatches to the most derived override.
        /// </summary>
        public virtual ContractStare GetOriginal(IRootEntity root)
        {
            var stareContract = NhConfiguration.Get<ContractStare>();
            SetOriginalValues(stareContract, root);
            return stareContract;
        }

        /// <summary>
        /// Tipul starii
        /// </summary>
        [IgnoreDataMember, NotNull, Indexable]
        public virtual ContractStareCod Tip { get; set; }

        /// <summary>
        /// Tipul operatiei
        /// </summary>
        [IgnoreDataMember]
        public virtual TipOperatie TipOperatie { get; set; }

        /// <summary>
        /// Starea precedenta pentru tipurile incetare, 
        /// activ, reactivare
        /// </summary>
        [Valid]
        public virtual ContractStareAudit StarePrecedenta { get; set; }

        [IgnoreDataMember, Auditable]
        public virtual ContractAudit Contract { get; set; }

        [Date]
        public virtual DateTime? DataIncetareSuspendare { get; set; }

        [Date]
        public virtual DateTime? DataIncetareDetasare { get; set; }
    }
}
