/*
 * Contract for moving employer, employee and contract records into new per-employer databases.
 * Start blocks until the run ends; RunMigrationAsync returns at once and reports through
 * OnMigrationCompleted. Progress and problem records arrive through the other events. In
 * MigrationRunner, Initialize or ContinueMigration must come first, and a worker raising
 * OnInvalidData waits until InvalidEntityFixed is called.
 */
using System;
using System.Collections.Generic;
using Revisal.Entities;

namespace Draverix.Revisal.Migration
{
    public interface IMigrationRunner
    {
        string MigrationLogBasePath { get; set; }

        void Initialize(string dataSourcePath, string destinationRootFolder);
        
        List<AutoMappedAuditableEntity> Start();

        void RunMigrationAsync();

        void CancelAsyncMigration();
       
        event EventHandler<MigrationEventArgs> OnMigrationCompleted;

        AuditableEntity TranslateEntity(AutoMappedAuditableEntity autoMappedAuditableEntity);
        event EventHandler<global::Revisal.Entities.EventArgs<AutoMappedAuditableEntity>> OnAutoMapped;
        event EventHandler<global::Revisal.Entities.EventArgs<AutoMappedAuditableEntity>> OnInvalidData;
        event EventHandler<global::Revisal.Entities.EventArgs<AutoMappedAngajator>> OnAngajatorAdded;

        void InvalidEntityFixed(AutoMappedAuditableEntity fixedEntity);

        bool IsMigrationStarted();
        MigrationLog GetMigrationLog();
        void ContinueMigration();

        List<AngajatorSummary> GetAngajatori();

        void SetAngajatoriToBeImported(List<AngajatorSummary> angajatorSummaries);
    }
}
