/*
 * Audit record of a contract reactivation, holding the legal ground, the reactivation date and an
 * explanation. It derives from the active-state audit, so it passes wherever a
 * ContractStareActivAudit is tested for. After setting its own fields, it hands restoring to its
 * parent's SetOriginalValues.
 */
using System;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class ContractStareReactivareAudit : ContractStareActivAudit
    {
        public ContractStareReactivareAudit()
        {
            // Tip is Activ rather than a separate code, so Intervale recognizes reactivations by
            // their type and not by Tip.
            Tip = ContractStareCod.Activ;
        }

        public ContractStareReactivareAudit(ContractStareReactivare other, IAuditRootInfo auditRoot)
            : base(other, auditRoot)
        {
            TemeiLegal = other.TemeiLegal;
            DataReactivare = other.DataReactivare;
            Explicatie = other.Explicatie;
        }

        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var stareReactivare = (ContractStareReactivare)entity;
            stareReactivare.TemeiLegal = TemeiLegal;
            stareReactivare.DataReactivare = DataReactivare;
            stareReactivare.Explicatie = Explicatie;
            
            base.SetOriginalValues(entity, root);
        }

        public override ContractStare GetOriginal(IRootEntity root)
        {
            // Must produce a ContractStareReactivare so that the cast in SetOriginalValues holds.
            var stareReactivare = NhConfiguration.Get<ContractStareReactivare>();
            SetOriginalValues(stareReactivare, root);
            return stareReactivare;
        }

        /// <summary>
        /// Temeiul legal necesar prin care se face reactivarea
        /// </summary>
        [NotNull]
        public virtual TemeiReactivare TemeiLegal { get; set; }

        /// <summary>
        /// Data reactivarii
        /// </summary>
        [NotNull, Date]
        public virtual DateTime DataReactivare { get; set; }

        /// <summary>
        /// Orice detatie aditionala despre reactivare
        /// </summary>
        public virtual string Explicatie { get; set; }
    }
}
