/*
 * Contract for recording auto-mapped entities that failed; returns a success flag.
 */
using System.Collections.Generic;

namespace Draverix.Revisal.Migration
{
    public interface IFailedMappingLogger
    {
        bool LogFailedAutoMappedEntities(IEnumerable<AutoMappedAuditableEntity> entities);    
    }
}
