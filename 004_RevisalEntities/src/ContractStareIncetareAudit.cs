/*
 * Audit record of a contract termination state, holding the legal ground, the termination date and
 * a free-text explanation. Its constructors and restore methods follow the base pattern, setting
 * these three fields before the base copies the shared ones.
 */
using System;
using NHibernate.Validator.Constraints;

namespace Revisal.Entities
{
    public class ContractStareIncetareAudit : ContractStareAudit
    {
        public ContractStareIncetareAudit()
        {
            // New instances get the Incetare code, and Intervale.IncetariReactivate searches for
            // this code when it pairs a reactivation with its termination.
            Tip = ContractStareCod.Incetare;
        }

        public ContractStareIncetareAudit(ContractStareIncetare other, IAuditRootInfo auditRoot)
            : base(other, auditRoot)
        {
            TemeiLegal = other.TemeiLegal;
            DataIncetare = other.DataIncetare;
            Explicatie = other.Explicatie;
        }
        
        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            var stareIncetare = (ContractStareIncetare)entity;
            stareIncetare.TemeiLegal = TemeiLegal;
            stareIncetare.DataIncetare = DataIncetare;
            stareIncetare.Explicatie = Explicatie;

            base.SetOriginalValues(entity, root);
        }

        public override ContractStare GetOriginal(IRootEntity root)
        {
            // Asking for the concrete type keeps the cast in SetOriginalValues valid.
            var stareIncetare = NhConfiguration.Get<ContractStareIncetare>();
            SetOriginalValues(stareIncetare, root);
            return stareIncetare;
        }

        /// <summary>
        /// Temeiul legal ce determina incetarea contractului
        /// </summary>
        [NotNull]
        public virtual TemeiIncetare TemeiLegal { get; set; }

        /// <summary>
        /// Data incetarii
        /// </summary>
        [Date, NotNull]
        public virtual DateTime DataIncetare { get; set; }

        /// <summary>
        /// Orice detatii aditionale despre incetare
        /// </summary>
        public virtual string Explicatie { get; set; }
    }
}
