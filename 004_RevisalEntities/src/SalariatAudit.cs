/*
 * Holds a point-in-time copy of a Salariat and can turn it back into one. The constructor copies
 * each field, converts DetaliiSalariatStrain into its audit form with this object as root, and
 * records the source in Entity. GetOriginal takes an instance from NhConfiguration.Get, and
 * SetOriginalValues writes the fields back and rebuilds the nested details against that same
 * instance. Contracte and AuditEntries are neither captured nor restored, and AuditTimestamp is
 * not set in this file.
 */
using System;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class SalariatAudit : AuditEntity, IAuditRootInfo<Salariat>
    {
        public SalariatAudit()
        {
        }

        public SalariatAudit(Salariat other)
        {
            // The audit itself acts as the root for the nested audit object built below.
            var root = this;
            this.Radiat = other.Radiat;
            this.TipActualizare = other.TipActualizare;
            this.Nume = other.Nume;
            this.Prenume = other.Prenume;
            this.Nationalitate = other.Nationalitate;
            this.TipActIdentitate = other.TipActIdentitate;
            this.Cnp = other.Cnp;
            this.CnpVechi = other.CnpVechi;
            this.SerieItm = other.SerieItm;
            this.NumarItm = other.NumarItm;
            // Utils.GetAuditInstance builds the nested record, and the cast requires it to be a
            // DetaliiSalariatStrainAudit.
            this.DetaliiSalariatStrain = (DetaliiSalariatStrainAudit)Utils.GetAuditInstance(other.DetaliiSalariatStrain, root);
            this.Localitate = other.Localitate;
            this.Adresa = other.Adresa;
            this.Mentiuni = other.Mentiuni;
            this.Activ = other.Activ;
            this.Angajator = other.Angajator;
            this.TaraDomiciliu = other.TaraDomiciliu;
            this.Apatrid = other.Apatrid;
            // Links the snapshot back to the live Salariat; it is required.
            this.Entity = other;
        }

        protected virtual void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var original = (Salariat)entity;
            original.Radiat = this.Radiat;
            original.TipActualizare = this.TipActualizare;
            original.Nume = this.Nume;
            original.Prenume = this.Prenume;
            original.Nationalitate = this.Nationalitate;
            original.TipActIdentitate = this.TipActIdentitate;
            original.Cnp = this.Cnp;
            original.CnpVechi = this.CnpVechi;
            original.SerieItm = this.SerieItm;
            original.NumarItm = this.NumarItm;
            // A null snapshot restores as null. Otherwise the nested details are rebuilt against
            // the given root.
            original.DetaliiSalariatStrain = this.DetaliiSalariatStrain == null ? null : this.DetaliiSalariatStrain.GetOriginal(root);
            original.Localitate = this.Localitate;
            original.Adresa = this.Adresa;
            original.Mentiuni = this.Mentiuni;
            original.Activ = this.Activ;
            original.Angajator = this.Angajator;
            original.TaraDomiciliu = this.TaraDomiciliu;
            original.Apatrid = this.Apatrid;
        }

        public virtual Salariat GetOriginal()
        {
            var original = NhConfiguration.Get<Salariat>();
            // The new Salariat is passed as both target and root, since a Salariat is its own root
            // entity.
            SetOriginalValues(original, original);
            return original;
        }

        [NotNull]
        [IgnoreDataMember]
        public virtual bool Radiat { get; set; }
        [IgnoreDataMember]
        public virtual TipActualizare TipActualizare { get; set; }
        [NotNullNotEmpty]
        [Indexable]
        public virtual string Nume { get; set; }
        [NotNullNotEmpty]
        public virtual string Prenume { get; set; }
        [Valid]
        public virtual Nationalitate Nationalitate { get; set; }
        [NotNull]
        public virtual TipActIdentitate TipActIdentitate { get; set; }
        [NotNullNotEmpty]
        public virtual string Cnp { get; set; }
        public virtual string CnpVechi { get; set; }
        [IgnoreDataMember]
        public virtual string SerieItm { get; set; }
        [IgnoreDataMember]
        public virtual string NumarItm { get; set; }
        [Valid]
        public virtual DetaliiSalariatStrainAudit DetaliiSalariatStrain { get; set; }
        [Valid]
        public virtual Localitate Localitate { get; set; }
        [NotNullNotEmpty]
        public virtual string Adresa { get; set; }
        public virtual string Mentiuni { get; set; }
        [NotNull]
        [IgnoreDataMember]
        public virtual bool Activ { get; set; }
        [NotNull]
        [IgnoreDataMember]
        public virtual Angajator Angajator { get; set; }
        [Valid]
        [NotNull]
        public virtual Nationalitate TaraDomiciliu { get; set; }
        public virtual Apatrid? Apatrid { get; set; }

        /// <summary>
        /// Excluded from data-contract serialization and not restored by SetOriginalValues.
        /// </summary>
        [IgnoreDataMember, NotNull]
        public virtual Salariat Entity { get; set; }
        /// <summary>
        /// Neither constructor here assigns it.
        /// </summary>
        public virtual DateTime AuditTimestamp { get; set; }
    }
}
