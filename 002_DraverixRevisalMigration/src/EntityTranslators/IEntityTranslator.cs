/*
 * Contract converting an AutoMappedAuditableEntity into an AuditableEntity.
 */
using Revisal.Entities;

namespace Draverix.Revisal.Migration.EntityTranslators
{
    public interface IEntityTranslator
    {
        AuditableEntity TranslateEntity(AutoMappedAuditableEntity entity);
    }
}
