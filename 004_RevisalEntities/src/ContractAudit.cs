/*
 * Turns a Contract into an audit snapshot and rebuilds a Contract from one. The constructor copies
 * each scalar field and reference from the live contract. It turns the current state and each
 * bonus into audit objects rooted at the new snapshot through Utils.GetAuditInstance, and records
 * the contract in Entity. GetOriginal works in the other direction: it obtains a Contract from
 * NhConfiguration and lets SetOriginalValues write the stored values back, and the state and bonus
 * audits rebuild their own originals against that contract. The property list mirrors Contract's,
 * so a field added to one must also be added to the other and to both copy methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    /// <summary>
    /// Root audit snapshot of a contract. The state chain and the bonuses become audit objects with
    /// this snapshot as root; Cor, Salariat and DetaliiMutare stay plain references.
    /// </summary>
    public class ContractAudit : AuditEntity, IAuditRootInfo<Contract>
    {
        public ContractAudit()
        {
        }

        /// <summary>
        /// Copies field by field in the same order as SetOriginalValues. AuditTimestamp is not set
        /// here.
        /// </summary>
        public ContractAudit(Contract other)
        {
            TipActualizare = other.TipActualizare;
            Salariat = other.Salariat;
            NumarContract = other.NumarContract;
            NumereContractVechi = other.NumereContractVechi;
            DataContract = other.DataContract;
            DateContractVechi = other.DateContractVechi;
            DataInceputContract = other.DataInceputContract;
            DataSfarsitContract = other.DataSfarsitContract;
            DataConsemnare = other.DataConsemnare;
            Salariu = other.Salariu;
            TipContract = other.TipContract;
            TipNorma = other.TipNorma;
            TipDurata = other.TipDurata;
            // TimpMunca goes through Copie() instead of sharing the contract's instance. A null
            // value stays null instead of throwing.
            TimpMunca = other.TimpMunca == null ? null : other.TimpMunca.Copie();
            Cor = other.Cor;
            Detalii = other.Detalii;
            ExceptieDataSfarsit = other.ExceptieDataSfarsit;
            DetaliiMutare = other.DetaliiMutare;
            Radiat = other.Radiat;
            // Passing this as root ties the state audit to this snapshot. The cast throws unless
            // GetAuditInstance returns a ContractStareAudit for a contract state.
            StareCurenta = (ContractStareAudit)Utils.GetAuditInstance(other.StareCurenta, this);
            // A null list stays null, which keeps the "no bonuses" meaning it has on Contract
            // instead of becoming an empty list.
            SporuriSalariu = other.SporuriSalariu == null ? null
                : other.SporuriSalariu.Select(s => (SporAudit)Utils.GetAuditInstance(s, this)).ToList();
            Entity = other;
        }

        /// <summary>
        /// Writes the stored values onto entity and hands root to the state and bonus audits, so
        /// the objects they rebuild point at it. Entity and AuditTimestamp are not copied back.
        /// </summary>
        protected virtual void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var original = (Contract)entity;
            original.TipActualizare = TipActualizare;
            original.Salariat = Salariat;
            original.NumarContract = NumarContract;
            original.NumereContractVechi = NumereContractVechi;
            original.DataContract = DataContract;
            original.DateContractVechi = DateContractVechi;
            original.DataInceputContract = DataInceputContract;
            original.DataSfarsitContract = DataSfarsitContract;
            original.DataConsemnare = DataConsemnare;
            original.Salariu = Salariu;
            original.TipContract = TipContract;
            original.TipNorma = TipNorma;
            original.TipDurata = TipDurata;
            original.TimpMunca = TimpMunca == null ? null : TimpMunca.Copie();
            original.Cor = Cor;
            original.Detalii = Detalii;
            original.ExceptieDataSfarsit = ExceptieDataSfarsit;
            original.DetaliiMutare = DetaliiMutare;
            original.Radiat = Radiat;
            original.StareCurenta = StareCurenta == null ? null : StareCurenta.GetOriginal(root);
            // With no stored bonuses the original keeps the list it already had.
            if (SporuriSalariu != null)
                original.SporuriSalariu = SporuriSalariu.Select(s => s.GetOriginal(root)).ToList();
        }

        /// <summary>
        /// The rebuilt contract is its own root, so the rebuilt states and bonuses point to it.
        /// </summary>
        public virtual Contract GetOriginal()
        {
            var original = NhConfiguration.Get<Contract>();
            SetOriginalValues(original, original);
            return original;
        }

        [IgnoreDataMember]
        public virtual TipActualizare TipActualizare { get; set; }
        [NotNull, IgnoreDataMember]
        public virtual Salariat Salariat { get; set; }
        /// <summary>
        /// Same validation as Contract.NumarContract, but without its Indexable attribute.
        /// </summary>
        [NotNullNotEmpty]
        public virtual string NumarContract { get; set; }
        public virtual string NumereContractVechi { get; set; }
        [Date, NotNull]
        public virtual DateTime DataContract { get; set; }
        public virtual string DateContractVechi { get; set; }
        [Date, NotNull]
        public virtual DateTime DataInceputContract { get; set; }
        [Date]
        public virtual DateTime? DataSfarsitContract { get; set; }
        [Date, NotNull]
        public virtual DateTime DataConsemnare { get; set; }
        [NotNull]
        public virtual int Salariu { get; set; }
        [NotNull]
        public virtual TipContract TipContract { get; set; }
        [NotNull]
        public virtual TipNorma TipNorma { get; set; }
        [NotNull]
        public virtual TipDurata TipDurata { get; set; }
        [NotNull, Valid]
        public virtual TimpMunca TimpMunca { get; set; }
        [NotNull, Valid]
        public virtual Cor Cor { get; set; }
        public virtual string Detalii { get; set; }
        public virtual ExceptieDataSfarsit? ExceptieDataSfarsit { get; set; }
        [Valid]
        public virtual ContractMutareDetalii DetaliiMutare { get; set; }
        [NotNull]
        public virtual bool Radiat { get; set; }
        [NotNull, Valid]
        public virtual ContractStareAudit StareCurenta { get; set; }
        [Valid]
        public virtual IList<SporAudit> SporuriSalariu { get; set; }

        [IgnoreDataMember, NotNull]
        public virtual Contract Entity { get; set; }
        public virtual DateTime AuditTimestamp { get; set; }
    }
}
