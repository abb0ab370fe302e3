/*
 * Audit-record wrappers whose subclasses only fix EntityName in their constructors, so the chosen
 * subclass decides which translator handles it.
 */
namespace Draverix.Revisal.Migration
{
    public class AutoMappedAuditEntity : AutoMappedEntity
    {
        public int AuditId { get; set; }
    }

    public class AutoMappedAngajatorAudit : AutoMappedAuditEntity
    {
        public AutoMappedAngajatorAudit()
        {
            EntityName = EntityNames.AngajatorAudit;
        }
    }

    public class AutoMappedSalariatAudit : AutoMappedAuditEntity
    {
        public AutoMappedSalariatAudit()
        {
            EntityName = EntityNames.SalariatAudit;
        }
    }

    public class AutoMappedContractAudit : AutoMappedAuditEntity
    {
        public AutoMappedContractAudit()
        {
            EntityName = EntityNames.ContractAudit;
        }
    }
}
