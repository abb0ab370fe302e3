/*
 * Runs the migration on a BackgroundWorker. MigrateData walks the source employers and creates or
 * reopens a destination folder for each. It saves the employer, then its employees and their
 * contracts, and yields one AutoMappedAngajator per employer. Each saved record is written to a
 * MigrationLog, so an interrupted run can resume after the last logged employer and employee. When
 * a record fails validation or saving, the worker raises OnInvalidData and, if a handler is
 * attached, blocks until InvalidEntityFixed supplies a corrected entity or null to skip it. Start
 * blocks until RunWorkerCompleted signals, while RunMigrationAsync returns at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Revisal.Entities;
using Draverix.Revisal.Migration.EntityTranslators;
using Draverix.Revisal.Migration.MappingEntities;
using Draverix.Revisal.Migration.Translators;

namespace Draverix.Revisal.Migration
{
    public class MigrationRunner : IMigrationRunner
    {
        private readonly List<AutoMappedAuditableEntity> _entityBatch = new List<AutoMappedAuditableEntity>();
        /// <summary>
        /// The worker blocks on this in WaitForEntityFix and InvalidEntityFixed sets it; being
        /// auto-reset, each Set releases exactly one wait.
        /// </summary>
        private readonly AutoResetEvent _invalidEntityWaitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Set by RunWorkerCompleted so Start can block until the worker is done; it is reset
        /// before each run.
        /// </summary>
        private readonly AutoResetEvent _waitHandle = new AutoResetEvent(false);
        private BackgroundWorker _worker;
        internal Dictionary<EntityNames, List<AutoMappedAuditableEntity>> IncorrectData =
            new Dictionary<EntityNames, List<AutoMappedAuditableEntity>>();

        private Dictionary<Guid, AutoMappedAngajator> _autoMappedAngajatori;
        private List<AutoMappedAuditableEntity> _autoMappedEntities;
        private List<AutoMappedSalariat> _autoMappedSalariati;
        /// <summary>
        /// The record the invalid-data handler is answering for: InvalidEntityFixed writes the
        /// answer into it, and the save methods read its Entity and Skiped after the wait.
        /// FireOnAutoMapped also reassigns it.
        /// </summary>
        private AutoMappedAuditableEntity _currentEntity;
        private string _destinationRootFolder;
        private Exception _error;
        /// <summary>
        /// Set by Initialize or ContinueMigration; Start, RunMigrationAsync and TranslateEntity
        /// throw without it.
        /// </summary>
        private bool _initialized;
        private MigrationLog _migrationLog;
        /// <summary>
        /// Source ids of the employers chosen through SetAngajatoriToBeImported; MigrateData skips
        /// every other employer except the one being resumed.
        /// </summary>
        private List<int> _selectedAngajatori;
        /// <summary>
        /// Initialized after the data source is configured; MigrateData refuses to run unless
        /// AllValid is true.
        /// </summary>
        private Parameters _sourceParameters;

        /// <summary>
        /// Default parameters are prepared once, before any runner exists; MigrateData reports
        /// Parameters.Default as the expected version.
        /// </summary>
        static MigrationRunner()
        {
            Parameters.InitializeDefaultParameters();
        }

        public event EventHandler<global::Revisal.Entities.EventArgs<AutoMappedAuditableEntity>> OnAutoMapped;
        public event EventHandler<MigrationEventArgs> OnMigrationCompleted;
        public event EventHandler<global::Revisal.Entities.EventArgs<AutoMappedAngajator>> OnAngajatorAdded;

        public string MigrationLogBasePath { get; set; }

        /// <summary>
        /// Replaces _migrationLog with the instance for MigrationLogBasePath on every call, so
        /// GetMigrationLog and ContinueMigration work on the freshly loaded log.
        /// </summary>
        public bool IsMigrationStarted()
        {
            _migrationLog = MigrationLog.GetInstance(MigrationLogBasePath);
            return _migrationLog.MigrationStarted;
        }

        /// <summary>
        /// Returns null when no unfinished migration is recorded.
        /// </summary>
        public MigrationLog GetMigrationLog()
        {
            if (IsMigrationStarted())
            {
                return _migrationLog;
            }

            return null;
        }

        /// <summary>
        /// Points the configuration at the source, creates a new worker and loads the parameters. A
        /// log left by an unfinished run is closed and a new log is fetched, so calling Initialize
        /// abandons any resumable state; ContinueMigration is the way to resume instead.
        /// </summary>
        public void Initialize(string dataSourcePath, string destinationRootFolder)
        {
            _destinationRootFolder = destinationRootFolder;
            ConfigurationSettings.Initialize(dataSourcePath);

            _worker = new BackgroundWorker();

            _sourceParameters = new Parameters();
            _sourceParameters.Initialize();
            _initialized = true;

            _migrationLog = MigrationLog.GetInstance(MigrationLogBasePath);
            if (_migrationLog.MigrationStarted)
            {
                _migrationLog.LogMigrationFinished();
                _migrationLog = MigrationLog.GetInstance(MigrationLogBasePath);
            }
            // Both paths are stored so ContinueMigration can restore them from the log.
            _migrationLog.LogLastDatabasePath(dataSourcePath, destinationRootFolder);
        }

        /// <summary>
        /// Builds one summary per source employer: fiscal code (CUI, else CIF), name, active
        /// employee count and details. Each row runs its own count query through a new table
        /// adapter, so the cost grows with the number of employers.
        /// </summary>
        public List<AngajatorSummary> GetAngajatori()
        {
            var summaries = new List<AngajatorSummary>();
            var angajatori = new Revisal206.TblAngajatoriDataTable();
            Revisal206DataService.FillAngajatori(angajatori);
            foreach (Revisal206.TblAngajatoriRow angajator in angajatori)
            {
                var summary = new AngajatorSummary()
                {
                    AngajatorId = angajator.AngajatorID,
                    Cif = angajator.AngajatorCUI ?? angajator.AngajatorCIF,
                    Denumire = angajator.AngajatorDenumire
                };

                var tableAdapter = new Draverix.Revisal.Migration.Revisal206TableAdapters.TblAngajatiTableAdapter()
                {
                    ConnectionString = ConfigurationSettings.ConnectionString
                };
                var count = tableAdapter.GetCountAngajatiActiviByAngajatorID(summary.AngajatorId);
                // A null count from the query becomes 0.
                summary.NrSalariatiActivi = count != null ? count.Value : 0;
                summary.DetaliiAngajator = DetaliiAngajatorFactory.SafeCreate(angajator);

                summaries.Add(summary);
            }

            return summaries;
        }

        public void SetAngajatoriToBeImported(List<AngajatorSummary> angajatorSummaries)
        {
            // Only the ids are kept, and a later call replaces the earlier selection.
            _selectedAngajatori = angajatorSummaries.Select(s => s.AngajatorId).ToList();
        }

        /// <summary>
        /// Restores the destination folder and data source from the log of an unfinished run and
        /// reloads the parameters. When no run is recorded it does nothing, and _initialized keeps
        /// its value.
        /// </summary>
        public void ContinueMigration()
        {
            if (IsMigrationStarted())
            {
                _destinationRootFolder = _migrationLog.DestinationRootFolder;
                try
                {
                    ConfigurationSettings.Initialize(_migrationLog.DataSourcePath);
                }
                catch (FileNotFoundException)
                {
                    // fisierul sa pierdut, nu s-a completat migrarea anterioara,
                    // o stergem
                    _migrationLog.LogMigrationFinished();
                    // The exception still reaches the caller after the log has been closed.
                    throw;
                }

                _sourceParameters = new Parameters();
                _sourceParameters.Initialize();
                _initialized = true;
            }
        }
        
        /// <summary>
        /// Releases the worker blocked in WaitForEntityFix. The answer is copied into
        /// _currentEntity, which is the object the worker inspects after the wait, and the record
        /// is marked skipped if no entity came back. A fixedEntity whose Id differs from the
        /// current one is ignored, and the worker stays blocked.
        /// </summary>
        public void InvalidEntityFixed(AutoMappedAuditableEntity fixedEntity)
        {
            // caz edge, daca intre timp s-a intrerupt migrarea
            // 005 passes null for a record it cannot show: the current entity is then skipped.
            if (fixedEntity == null || _currentEntity.Id == fixedEntity.Id)
            {
                _currentEntity.Entity = fixedEntity?.Entity;
                _currentEntity.MappedId = fixedEntity?.MappedId;
                // Success is set true even for a skip; the save methods reset it to false when
                // they see Skiped.
                _currentEntity.Success = true;
                if (_currentEntity.Entity == null)
                    _currentEntity.Skiped = true;

                _invalidEntityWaitHandle.Set();
            }
        }

        /// <summary>
        /// Blocks the caller until the worker finishes and rethrows any worker error here. Called
        /// from a UI thread it would wait forever, as RunWorkerCompleted is posted to that thread.
        /// </summary>
        public List<AutoMappedAuditableEntity> Start()
        {
            if (!_initialized)
                throw new InvalidOperationException("Not initialized. Please call Initialize() first");

            InitializeWorker();
            // Clears a signal left by an earlier run, so WaitOne waits for this run.
            _waitHandle.Reset();
            _worker.RunWorkerAsync();
            _waitHandle.WaitOne();

            if (_error != null)
                throw _error;

            // This is the list DoWork built, with one entry per employer processed.
            return _autoMappedEntities;
        }

        public void RunMigrationAsync()
        {
            if (!_initialized)
                throw new InvalidOperationException("Not initialized. Please call Initialize() first");

            // The DoWork and RunWorkerCompleted handlers are attached once per worker.
            InitializeWorker();

            // Clears a signal left by a previous run; RunWorkerCompleted sets it again when this
            // run ends.
            _waitHandle.Reset();

            // Returns immediately, and results and errors arrive only through
            // OnMigrationCompleted. RunWorkerAsync throws InvalidOperationException if the worker
            // is still busy.
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Only requests cancellation. The loops poll CancellationPending between records, so the
        /// record in progress finishes first. A worker waiting in WaitForEntityFix stays blocked
        /// until InvalidEntityFixed is called.
        /// </summary>
        public void CancelAsyncMigration()
        {
            if (_worker != null && _worker.IsBusy)
                _worker.CancelAsync();
        }

        /// <summary>
        /// Converts one auto-mapped record with the translator chosen by its EntityName. It refuses
        /// records already saved, whose destination copy is reached through MappedId.
        /// </summary>
        public AuditableEntity TranslateEntity(AutoMappedAuditableEntity entity)
        {
            if (!_initialized)
                throw new InvalidOperationException("Not initialized. Please call Initialize() first");

            if (entity.Success)
                throw new InvalidOperationException(string.Format("Entity already imported with the Id {0}. Load the entity from the new database", entity.MappedId));

            IEntityTranslator translator = EntityTranslatorFactory.Create(entity.EntityName);
            AuditableEntity translated = translator.TranslateEntity(entity);

            return translated;
        }

        public event EventHandler<global::Revisal.Entities.EventArgs<AutoMappedAuditableEntity>> OnInvalidData;

        /// <summary>
        /// Removing each handler before adding it keeps one subscription when this runs before
        /// every start; otherwise repeated runs would stack handlers and run MigrateData more than
        /// once per run.
        /// </summary>
        private void InitializeWorker()
        {
            if (_worker == null)
                _worker = new BackgroundWorker();

            _worker.DoWork -= DoWork;
            _worker.DoWork += DoWork;
            _worker.WorkerSupportsCancellation = true;
            _worker.RunWorkerCompleted -= RunWorkerCompleted;
            _worker.RunWorkerCompleted += RunWorkerCompleted;
        }

        /// <summary>
        /// On success the result list is stored for Start and passed in the event. On error or
        /// cancel only the error is passed, which is null for a plain cancel. The wait handle is
        /// set before the event fires, so a blocked Start returns whatever the event handlers do.
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var eventResult = new MigrationEventArgs() { Canceled = e.Cancelled };

            if (e.Error == null && !e.Cancelled)
            {
                _autoMappedEntities = e.Result as List<AutoMappedAuditableEntity>;
                eventResult.Result = e.Result as List<AutoMappedAuditableEntity>;
            }
            else
            {
                _error = e.Error;
                eventResult.Error = e.Error;
            }

            _waitHandle.Set();

            if (OnMigrationCompleted != null)
                OnMigrationCompleted(this, eventResult);
        }

        /// <summary>
        /// This is a lazy iterator: nothing runs until DoWork enumerates it with ToList, so the
        /// mapping load, version check and cancel checks all happen on the worker thread.
        /// Exceptions thrown here reach RunWorkerCompleted as e.Error.
        /// </summary>
        IEnumerable<AutoMappedAuditableEntity> MigrateData()
        {            
            LocalitateMapping.LoadMappingData();
            // A source whose parameters are not all valid stops the run before any destination
            // folder is created.
            if (!_sourceParameters.AllValid)
            {
                throw new InvalidVersionException("Invalid version", Parameters.Default, _sourceParameters);
            }

            var angajatori = new Revisal206.TblAngajatoriDataTable();
            Revisal206DataService.FillAngajatori(angajatori);
            foreach (Revisal206.TblAngajatoriRow angajator in angajatori)
            {
                // Cancellation is checked once per employer. yield break ends the iterator without
                // the finish logging below, so the log still marks the run as started and it can
                // be continued.
                if (_worker != null && _worker.CancellationPending)
                {
                    yield break;
                }

                //pentru continuarea unui proces intrerupt
                if (_migrationLog.MigrationStarted && angajator.AngajatorID < _migrationLog.AngajatorId)
                {
                    continue;
                }
                // The employer being resumed passes even if it is outside the current selection.
                // Example: logged id 7 and selection {3, 9}: on resume, 3 is dropped by the check
                // above, 7 passes here, and 9 passes as selected.
                if (_migrationLog.AngajatorId != angajator.AngajatorID &&
                    !_selectedAngajatori.Contains(angajator.AngajatorID))
                {
                    continue;
                }
                var angajatorInitializer = new AngajatorDatabaseInitializer();
                // The resumed employer reopens its existing folder from the log, and every other
                // employer gets a new folder under _destinationRootFolder. Setting
                // RepositoryV5.Folder points later repository calls at that employer's database.
                if (_migrationLog.MigrationStarted && angajator.AngajatorID == _migrationLog.AngajatorId)
                {
                    angajatorInitializer.InitializeazaAngajator(_migrationLog.DestinationRootFolder, _migrationLog.AngajatorFolder);
                    RepositoryV5.Folder = angajatorInitializer.Folder;
                }
                else
                {
                    Trace.WriteLine("Creating database...");
                    angajatorInitializer.InregistreazaAngajator(_destinationRootFolder);
                    RepositoryV5.Folder = angajatorInitializer.Folder;
                    Trace.WriteLine("Database created successfully");
                }

                var entity = new AutoMappedAngajator()
                {
                    Id = angajator.AngajatorID,
                    Folder = angajatorInitializer.Folder,
                    SourceRow = angajator
                };

                // A resumed employer is read back from its database instead of being saved again,
                // so neither OnAngajatorAdded nor OnAutoMapped fires for it.
                if (_migrationLog.MigrationStarted && angajator.AngajatorID == _migrationLog.AngajatorId)
                {
                    entity.Entity = RepositoryV5.GetAngajator();
                }
                else
                {
                    FireOnAngajatorAdded(entity);

                    // False here means LoadInformation produced no entity, and the whole run stops
                    // with InvalidAngajatorException. A skip inside SaveAngajator throws
                    // AngajatorSkippedException instead.
                    if (SaveAngajator(entity))
                    {
                        // Logging the new employer and its folder makes it the resume point if the
                        // run stops later.
                        _migrationLog.LogNewAngajator(entity.Id, RepositoryV5.Folder);
                        _migrationLog.LogLastEntity(entity.Id, entity.EntityName, entity.MappedId, false);
                    }
                    else
                    {
                        throw new InvalidAngajatorException("Angajatorul este invalid", angajator.AngajatorDenumire,
                                                            angajator.AngajatorCUI);
                    }

                    FireOnAutoMapped(entity);
                }

                // Employees are migrated only when the employer entity reports Exists.
                if (entity.Entity != null && entity.Entity.Exists)
                {
                    SaveSalariatiForAngajator(entity);
                }

                yield return entity;
            }

            // Reaching the end without cancellation closes the log, so the run is no longer
            // offered for continuation.
            if (!_worker.CancellationPending)
            {
                // Migrarea sa terminat
                _migrationLog.LogMigrationFinished();
            }

            RepositoryV5.CloseCurrentSession();
        }

        /// <summary>
        /// Loads the employer's data, and any loaded employer, valid or not, is raised through
        /// OnInvalidData before the method waits for the answer; the employer is not saved here. If
        /// the confirmed entity Exists, it is replaced by the one read from the repository and
        /// marked successful. Returns false when nothing was loaded.
        /// </summary>
        private bool SaveAngajator(AutoMappedAngajator entity)
        {
            if (_autoMappedAngajatori == null)
                _autoMappedAngajatori = new Dictionary<Guid, AutoMappedAngajator>();

            if (entity == null)
                return false;

            entity.LoadInformation();

            if (entity.Entity != null)
            {
                // _currentEntity is this same object, so InvalidEntityFixed writes the answer
                // straight into entity.
                _currentEntity = entity;
                WaitForEntityFix(OnInvalidData, entity);

                if (_currentEntity.Entity != null)
                {
                    if (_currentEntity.Entity.Exists) //angajatorul a fost importat
                    {
                        entity.Success = true;
                        entity.Entity = RepositoryV5.GetAngajator();
                        entity.MappedId = entity.Entity.Id;
                    }

                    return true;
                }

                // This point is reached when the answer carried no entity, that is, when the
                // employer was skipped.
                var row = entity.SourceRow as Revisal206.TblAngajatoriRow;
                if (row != null)
                    throw new AngajatorSkippedException("Angajatorul nu a fost importat", row.AngajatorDenumire,
                                                        row.AngajatorCUI ?? row.AngajatorCIF);
            }
            return false;
        }

        private void SaveSalariatiForAngajator(AutoMappedAngajator parent)
        {
            // Each employer starts with a fresh list of saved employees.
            _autoMappedSalariati = new List<AutoMappedSalariat>();

            foreach (AutoMappedSalariat salariat in parent.LoadChildren())
            {
                if (_worker.CancellationPending)
                {
                    return;
                }

                if (salariat == null) continue;

                //pentru continuarea unei migrari intrerupte
                if (_migrationLog.LastEntityName == EntityNames.Salariat && salariat.Id <= _migrationLog.LastId)
                    continue;

                SaveSalariat(parent, salariat);
            }
        }

        /// <summary>
        /// Links the employee to the employer and saves it only if it has contracts. A valid
        /// employee whose CNP is not already stored is saved directly; otherwise the invalid-data
        /// handler is asked. An employee with no loaded entity, or with no contracts, is reported
        /// without being saved.
        /// </summary>
        private void SaveSalariat(AutoMappedAngajator parent, AutoMappedSalariat entity)
        {
            entity.LoadInformation();

            if (entity.Entity == null)
            {
                FireOnAutoMapped(entity);
                return;
            }

            entity.SalariatEntity.Angajator = parent.AngajatorEntity;

            if (parent.Children == null)
            {
                parent.Children = new List<AutoMappedAuditableEntity>();
            }
            // The employee is added before any save attempt, so the employer's Children lists
            // every employee with data, saved or not.
            parent.Children.Add(entity);

            if (entity.Children != null &&
                entity.Children.Count > 0)
            {
                
                _currentEntity = entity;
                // A CNP already present in the destination is handled like a validation failure
                // and goes to OnInvalidData.
                if (IsEntityValid(entity.Entity) && !RepositoryV5.SalariatExists(entity.SalariatEntity.Cnp))
                {
                    SaveEntity(entity);
                    _autoMappedSalariati.Add(entity);
                }
                else
                {
                    WaitForEntityFix(OnInvalidData, entity);
                    if (_currentEntity.Skiped)
                    {
                        entity.Success = false;
                        entity.Skiped = _currentEntity.Skiped;
                    }
                }

                // A null entity here means the employee was skipped, so its contracts are not
                // tried.
                if (_currentEntity.Entity != null)
                {
                    // An employee is only kept if any of its contracts was created. Otherwise the
                    // saved employee is deleted again so no employee is left without a contract.
                    bool created = SaveContracteForSalariat(entity);
                    if (!created)
                    {
                        // Only an employee that Exists in the destination can be deleted; one
                        // never written is simply left out.
                        if (entity.SalariatEntity.Exists) //salariatul trebuie sa nu mai fie importat
                        {
                            RepositoryV5.DeleteSalariat(entity.SalariatEntity.Id);
                            entity.Skiped = true;
                            entity.Success = false;
                        }

                        // Cancelling during the contracts returns before the employee is logged,
                        // so a resumed run handles this employee again.
                        if (_worker.CancellationPending)
                        {
                            return;
                        }
                    }
                }

                FireOnAutoMapped(entity);
                // Logging the employee id, with its Skiped flag, makes it the resume point for
                // SaveSalariatiForAngajator.
                _migrationLog.LogLastEntity(entity.Id, entity.EntityName, entity.MappedId, entity.Skiped);
            }
            else
            {
                entity.Skiped = true;
                FireOnAutoMapped(entity);
            }
        }

        private bool SaveContracteForSalariat(AutoMappedSalariat salariat)
        {
            bool created = false;

            // Returning false here makes SaveSalariat delete an employee it has already saved.
            if (_worker.CancellationPending)
            {
                return false;
            }

            foreach (AutoMappedContract contract in salariat.Children)
            {
                if (contract == null)
                    continue;

                // Every contract is saved; one saved contract is enough to keep the employee.
                created |= SaveContract(salariat, contract);
            }

            return created;
        }

        /// <summary>
        /// Attaches the contract to its employee, saves it directly if valid, and otherwise waits
        /// for a fix. Returns true only when the contract still has an entity and was not skipped,
        /// after logging it as the last record.
        /// </summary>
        private bool SaveContract(AutoMappedSalariat salariat, AutoMappedContract entity)
        {
            entity.LoadInformation();

            if (entity.Entity != null)
            {
                _currentEntity = entity;
                entity.ContractEntity.Salariat = salariat.SalariatEntity;

                if (IsEntityValid(entity.Entity))
                {
                    SaveEntity(entity);
                }
                else
                {
                    WaitForEntityFix(OnInvalidData, entity);
                    if (_currentEntity.Skiped)
                    {
                        entity.Success = false;
                        entity.Skiped = true;
                    }
                }
                // This also makes the contract _currentEntity, which the skip check below reads.
                FireOnAutoMapped(entity);
            }

            if (entity.Entity == null || _currentEntity.Skiped)
            {
                return false;
            }

            // If the run stops after this call and before the employee is logged, the log's last
            // record is a Contract.
            _migrationLog.LogLastEntity(entity.Id, EntityNames.Contract, entity.MappedId, false);

            return true;
        }

        /// <summary>
        /// Any exception from validation, including an InvalidCastException when the entity is not
        /// an IRootEntity, counts as invalid rather than stopping the run.
        /// </summary>
        private static bool IsEntityValid(AuditableEntity entity)
        {
            try
            {
                var invalidValues = NhConfiguration.Validate((IRootEntity)entity);
                return invalidValues == null || invalidValues.Count == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void SaveBatch(IEnumerable<AutoMappedAuditableEntity> batch)
        {
            if (RepositoryV5.SaveList(batch))
            {
                foreach (AutoMappedAuditableEntity item in batch)
                {
                    item.Success = true;
                    item.MappedId = item.Entity.Id;
                    FireOnAutoMapped(item);
                    if (item.EntityName == EntityNames.Salariat)
                    {
                        _migrationLog.LogLastEntity(item.Id, item.EntityName, item.MappedId, false);
                    }
                }
            }
            else
            {
                foreach (AutoMappedAuditableEntity item in batch)
                {
                    if (RepositoryV5.SaveObject(item.Entity, item.EntityName))
                    {
                        item.Success = true;
                        item.MappedId = item.Entity.Id;
                        FireOnAutoMapped(item);
                    }
                    else
                    {
                        if (item.Entity != null)
                        {
                            WaitForEntityFix(OnInvalidData, item);
                            FireOnAutoMapped(item);
                        }
                        else
                        {
                            FireOnAutoMapped(item);
                        }
                    }
                    if (item.EntityName == EntityNames.Salariat)
                    {
                        _migrationLog.LogLastEntity(item.Id, item.EntityName, item.MappedId, false);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the entity into the current employer's database through RepositoryV5. On failure
        /// it raises OnInvalidData and marks the entity skipped if the answer was a skip. A null
        /// entity is ignored.
        /// </summary>
        private void SaveEntity(AutoMappedAuditableEntity entity)
        {
            if (entity.Entity == null)
                return;

            if (RepositoryV5.SaveObject(entity.Entity, entity.EntityName))
            {
                entity.Success = true;
                entity.MappedId = entity.Entity.Id;
            }
            else 
            {
                WaitForEntityFix(OnInvalidData, entity);
                if (_currentEntity.Skiped)
                {
                    entity.Success = false;
                    entity.Skiped = true;
                }
            }
        }

        void DoWork(object sender, DoWorkEventArgs e)
        {
            // ToList runs the whole iterator on the worker thread. The partial list is stored even
            // when cancelled, but RunWorkerCompleted reads Result only for a run that was not
            // cancelled.
            var result = MigrateData().ToList();
            e.Result = result;

            if (((BackgroundWorker)sender).CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Raises the event and blocks the worker until InvalidEntityFixed sets the handle. With no
        /// subscriber it returns at once and the entity is unchanged. The event runs on the worker
        /// thread, so a handler that calls InvalidEntityFixed synchronously still works: the
        /// auto-reset event keeps the signal until WaitOne consumes it.
        /// </summary>
        private void WaitForEntityFix<T>(EventHandler<global::Revisal.Entities.EventArgs<T>> eventHandler, T entity) where T : AutoMappedAuditableEntity
        {
            if (eventHandler != null)
            {
                eventHandler(this, new global::Revisal.Entities.EventArgs<T>(entity));
                _invalidEntityWaitHandle.WaitOne();
            }
        }

        private void FireOnAngajatorAdded(AutoMappedAngajator angajator)
        {
            if (OnAngajatorAdded != null)
            {
                OnAngajatorAdded(this, new global::Revisal.Entities.EventArgs<AutoMappedAngajator>(angajator));
            }
        }

        /// <summary>
        /// Besides reporting, this makes the entity _currentEntity, so later checks of
        /// _currentEntity refer to it.
        /// </summary>
        private void FireOnAutoMapped(AutoMappedAuditableEntity entity)
        {
            _currentEntity = entity;
            if (OnAutoMapped != null)
            {
                OnAutoMapped(this, new global::Revisal.Entities.EventArgs<AutoMappedAuditableEntity>(entity));
            }
        }
    }
}
