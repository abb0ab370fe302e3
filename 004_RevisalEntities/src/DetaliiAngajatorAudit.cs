/*
 * Keeps an audit snapshot of an employer's Nume and DomeniuActivitate and rebuilds a
 * DetaliiAngajator from it. The constructor copies both fields from the live entity. GetOriginal
 * fills an instance from NhConfiguration.Get through the virtual SetOriginalValues, which
 * subclasses override to add their own fields.
 */
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    /// <summary>
    /// The KnownType entries let data-contract serialization handle the two listed subclasses
    /// wherever this base type is declared.
    /// </summary>
    [KnownType(typeof(DetaliiAngajatorPersoanaFizicaAudit))]
    [KnownType(typeof(DetaliiAngajatorPersoanaJuridicaAudit))]
    public class DetaliiAngajatorAudit : AuditEntity
    {
        public DetaliiAngajatorAudit()
        {
        }

        public DetaliiAngajatorAudit(DetaliiAngajator other, IAuditRootInfo auditRoot)
        {
            this.Nume = other.Nume;
            this.DomeniuActivitate = other.DomeniuActivitate;
        }

        protected virtual void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var original = (DetaliiAngajator)entity;
            original.Nume = this.Nume;
            original.DomeniuActivitate = this.DomeniuActivitate;
        }

        /// <summary>
        /// Virtual, so a subclass can supply its own entity type before the shared fields are
        /// filled in.
        /// </summary>
        public virtual DetaliiAngajator GetOriginal(IRootEntity root)
        {
            var original = NhConfiguration.Get<DetaliiAngajator>();
            SetOriginalValues(original, root);
            return original;
        }

        /// <summary>
        /// Denumire Angajator
        /// </summary>
        [NotNullNotEmpty]
        [Indexable]
        public virtual string Nume { get; set; }
        
        /// <summary>
        /// Cifra Activitate
        /// </summary>
        [Valid]
        public virtual DomeniuActivitate DomeniuActivitate { get; set; }
    }
}
