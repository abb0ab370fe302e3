/*
 * Audit record of a secondment state: the host employer, its nationality and the secondment
 * period, plus an optional stop date. Copy and restore follow the base pattern, with these fields
 * handled first and the shared ones in the base. Through the explicit IStareTemporaraAudit members
 * it is handled as a temporary state alongside suspensions: an active state ends it, correcting
 * its stop date goes through Contracte.CorecteazaDataIncetare, and Copy returns a detached clone.
 */
using System;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{    
    public class ContractStareDetasareAudit : ContractStareAudit, IStareTemporaraAudit
    {
        /// <summary>
        /// Only this parameterless path fixes Tip to Detasare; the copy constructor instead gets
        /// Tip from the source state through the base.
        /// </summary>
        public ContractStareDetasareAudit()
        {
            Tip = ContractStareCod.Detasare;
        }

        public ContractStareDetasareAudit(ContractStareDetasare other, IAuditRootInfo auditRoot)
            : base(other, auditRoot)
        {
            Nationalitate = other.Nationalitate;
            AngajatorNume = other.AngajatorNume;
            AngajatorCui = other.AngajatorCui;
            DataInceput = other.DataInceput;
            DataSfarsit = other.DataSfarsit;
            DataIncetare = other.DataIncetare;
        }

        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var stareDetasare = (ContractStareDetasare)entity;
            stareDetasare.Nationalitate = Nationalitate;
            stareDetasare.AngajatorNume = AngajatorNume;
            stareDetasare.AngajatorCui = AngajatorCui;
            stareDetasare.DataInceput = DataInceput;
            stareDetasare.DataSfarsit = DataSfarsit;
            stareDetasare.DataIncetare = DataIncetare;

            // The base call comes last and sets the shared fields, Tip, StarePrecedenta and
            // Contract among them, on the same instance.
            base.SetOriginalValues(entity, root);
        }

        public override ContractStare GetOriginal(IRootEntity root)
        {
            // Asks for the derived type so that the downcast in SetOriginalValues succeeds.
            var stareDetasare = NhConfiguration.Get<ContractStareDetasare>();
            SetOriginalValues(stareDetasare, root);
            return stareDetasare;
        }

        /// <summary>
        /// Nationalitatea detasarii
        /// </summary>
        [NotNull, Valid]
        public virtual Nationalitate Nationalitate { get; set; }

        /// <summary>
        /// Numele angajatorului inspre care se realizeaza detasarea
        /// </summary>
        [NotNull]
        public virtual string AngajatorNume { get; set; }

        /// <summary>
        /// Cif-ul angajatorului inspre care se realizeaza detasarea
        /// </summary>
        [NotNullNotEmpty]
        public virtual string AngajatorCui { get; set; }

        /// <summary>
        /// Data inceput a perioadei detasarii
        /// </summary>
        [Date, NotNull]
        public virtual DateTime DataInceput { get; set; }

        /// <summary>
        /// Data sfarsit a perioadei detasarii
        /// </summary>
        [Date, NotNull]
        public virtual DateTime DataSfarsit { get; set; }

        /// <summary>
        /// Data incetarii detasarii
        /// </summary>
        [Date]
        public virtual DateTime? DataIncetare { get; set; }


        void IStareTemporaraAudit.CorecteazaDataIncetare(ContractStareAudit stare)
        {
            // The new stop date comes from the given state's DataIncetareDetasare, not from its
            // suspension date.
            Contracte.CorecteazaDataIncetare(this, stare.DataIncetareDetasare);
        }

        bool IStareTemporaraAudit.IsStareDupaIncetare(ContractStareAudit stare)
        {
            // Only an active state counts as following the end of a secondment, and that includes
            // reactivations, since ContractStareReactivareAudit derives from
            // ContractStareActivAudit.
            return stare is ContractStareActivAudit;
        }

        DateTime? IStareTemporaraAudit.DataSfarsit
        {
            get { return DataSfarsit; }
            // DataSfarsit is not nullable on this class, so the nullable interface setter rejects
            // null instead of storing it.
            set {
                if (value == null)
                    throw new ArgumentNullException("DataSfarsit");
                DataSfarsit = (DateTime)value;
            }
        }

        IStareTemporaraAudit IStareTemporaraAudit.Copy()
        {
            // The clone carries only the secondment fields. The parameterless constructor sets
            // Tip, while AuditId, Contract, StarePrecedenta, TipOperatie and the base dates keep
            // their defaults.
            return new ContractStareDetasareAudit
            {
                DataInceput = DataInceput,
                DataSfarsit = DataSfarsit,
                DataIncetare = DataIncetare,
                AngajatorCui = AngajatorCui,
                AngajatorNume = AngajatorNume,
                Nationalitate = Nationalitate
            };
        }

        /// <summary>
        /// Derived, not stored: true once DataIncetare has a value, and Intervale uses it to select
        /// stopped secondments.
        /// </summary>
        [NotMapped]
        public virtual bool Incetata
        {
            get { return DataIncetare != null; }
        }
    }
}
