/*
 * Abstract base for audited entities; it adds nothing to Entity beyond a protected constructor.
 */
using uNhAddIns.Entities;

namespace Revisal.Entities
{
    public abstract class AuditableEntity : Entity
    {
        protected AuditableEntity()
        {
        }
    }
}
