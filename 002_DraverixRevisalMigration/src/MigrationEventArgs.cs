/*
 * Carries the entity list, error and cancel flag of a migration run to event handlers. The
 * parameterless constructor leaves Result null.
 */
using System;
using System.Collections.Generic;

namespace Draverix.Revisal.Migration
{
    public class MigrationEventArgs : EventArgs
    {
        public MigrationEventArgs(List<AutoMappedAuditableEntity> result)
        {
            Result = result;
        }

        public MigrationEventArgs()
        {
        }
        
        public List<AutoMappedAuditableEntity> Result { get; set; }
        public Exception Error { get; set; }
        public bool Canceled { get; set; }
    }
}
