using System;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    /// <summary>
    /// Istoricul datelor companiei angajatoare
    /// </summary>
    public class AngajatorAudit : AuditEntity, IAuditRootInfo<Angajator>
    {
        public AngajatorAudit() { }

        /// <summary>
        /// Snapshot of the employer's current data. Detalii is converted to its audit form with
        /// this object as audit root.
        /// </summary>
        public AngajatorAudit(Angajator other)
        {
            TipActualizare = other.TipActualizare;
            Adresa = other.Adresa;
            Localitate = other.Localitate;
            Contact = other.Contact;
            // The cast throws if GetAuditInstance returns anything other than
            // DetaliiAngajatorAudit.
            Detalii = (DetaliiAngajatorAudit)Utils.GetAuditInstance(other.Detalii, this);

            Entity = other;
        }

        /// <summary>
        /// Inverse of the constructor: copies the audited values back onto an Angajator. A null
        /// Detalii stays null; otherwise Detalii is rebuilt against root.
        /// </summary>
        protected virtual void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var angajator = (Angajator)entity;
            angajator.TipActualizare = TipActualizare;
            angajator.Adresa = Adresa;
            angajator.Localitate = Localitate;
            angajator.Contact = Contact;
            angajator.Detalii = Detalii == null ? null : Detalii.GetOriginal(root);
        }

        /// <summary>
        /// Builds a new Angajator that acts as both the entity and the root of its own details.
        /// </summary>
        public virtual Angajator GetOriginal()
        {
            var angajator = NhConfiguration.Get<Angajator>();
            SetOriginalValues(angajator, angajator);
            return angajator;
        }

        /// <summary>
        /// Tipul datelor companiei dupa ultima actualiare in Revisal
        /// </summary>
        [IgnoreDataMember]
        public virtual TipActualizare TipActualizare { get; set; }

        /// <summary>
        /// Adresa companiei angajatoare
        /// </summary>
        [NotNullNotEmpty]
        public virtual string Adresa { get; set; }

        /// <summary>
        /// Localitatea companiei angajatoare
        /// </summary>
        [NotNull]
        [Valid]
        public virtual Localitate Localitate { get; set; }

        /// <summary>
        /// Datele de contact ale companiei angajatoare
        /// </summary>
        [Valid]
        public virtual Contact Contact { get; set; }

        /// <summary>
        /// Datele cu reprezentant ale firmei
        /// </summary>
        [NotNull]
        [Valid]
        public virtual DetaliiAngajatorAudit Detalii { get; set; }

        /// <summary>
        /// Angajatorul de care apartine acest audit
        /// </summary>
        [IgnoreDataMember, NotNull]
        public virtual Angajator Entity { get; set; }

        /// <summary>
        /// Timestamp-ul la care a fost creat acest AngajatorAudit
        /// </summary>
        public virtual DateTime AuditTimestamp { get; set; }
    }
}
