/*
 * Audit record for the active contract state: it is built from a ContractStareActiv plus audit
 * root, and GetOriginal rebuilds an active-state entity from the stored values.
 */
namespace Revisal.Entities
{
    /// <summary>
    /// <see cref="IContractStareAudit" /> pentru <see cref="ContractStareActiv" />
    /// </summary>
    public class ContractStareActivAudit : ContractStareAudit
    {
        #region ctor
        /// <summary>
        /// Constructor
        /// </summary>
        public ContractStareActivAudit()
        {
            // An empty record is tagged as active here; the copying constructor does not set it.
            Tip = ContractStareCod.Activ;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="other">Contract stare activ</param>
        /// <param name="auditRoot">Audit root</param>
        public ContractStareActivAudit(ContractStareActiv other, IAuditRootInfo auditRoot) : base(other, auditRoot)
        {

        }
        #endregion

        #region ISimpleAudit Members
        protected override void SetOriginalValues(AuditableEntity entity, IRootEntity root)
        {
            // Only the base copy runs, so no values specific to the active state are restored.
            base.SetOriginalValues(entity, root);
        }
        public override ContractStare GetOriginal(IRootEntity root)
        {
            // A new active entity is obtained first so the stored values have a target to be
            // copied onto.
            var entity = NhConfiguration.Get<ContractStareActiv>();
            SetOriginalValues(entity, root);
            return entity;
        }
        #endregion
    }
}
