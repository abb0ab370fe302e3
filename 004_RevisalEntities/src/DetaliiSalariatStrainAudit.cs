/*
 * Snapshots the authorisation dates and TipAutorizatie of a DetaliiSalariatStrain and restores
 * them onto an instance from NhConfiguration.Get. SalariatAudit creates it through
 * Utils.GetAuditInstance and calls GetOriginal only when its snapshot is not null.
 */
using System;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class DetaliiSalariatStrainAudit : AuditEntity
    {
        public DetaliiSalariatStrainAudit()
        {
        }

        public DetaliiSalariatStrainAudit(DetaliiSalariatStrain other, IAuditRootInfo auditRoot)
        {
            this.DataInceputAutorizatie = other.DataInceputAutorizatie;
            this.DataSfarsitAutorizatie = other.DataSfarsitAutorizatie;
            this.TipAutorizatie = other.TipAutorizatie;
        }

        protected virtual void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var original = (DetaliiSalariatStrain)entity;
            original.DataInceputAutorizatie = DataInceputAutorizatie;
            original.DataSfarsitAutorizatie = this.DataSfarsitAutorizatie;
            original.TipAutorizatie = TipAutorizatie;
        }

        public virtual DetaliiSalariatStrain GetOriginal(IRootEntity root)
        {
            var original = NhConfiguration.Get<DetaliiSalariatStrain>();
            SetOriginalValues(original, root);
            return original;
        }

        /// <summary>
        /// Both dates are nullable and constrained only to date values, so either may be absent.
        /// TipAutorizatie is the one required field.
        /// </summary>
        [Date]
        public virtual DateTime? DataInceputAutorizatie { get; set; }
        [Date]
        public virtual DateTime? DataSfarsitAutorizatie { get; set; }
        [NotNull]
        public virtual TipAutorizatie TipAutorizatie { get; set; }
    }
}
