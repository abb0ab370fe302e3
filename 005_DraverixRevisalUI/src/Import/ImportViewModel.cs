/*
 * Imports Angajator, Salariat and Contract records from an Access .mdb database through an
 * IMigrationRunner, for one selected angajator at a time. Start either resumes a migration that
 * the runner reports as started, or lets the user pick a file and then lists that file's
 * angajatori. StartImporting runs the migration asynchronously. The runner's events update the
 * counters and the status text, and they open correction screens for invalid records through
 * SinchronizationContext. When such a screen deactivates, the edited entity, or null, goes back to
 * the runner via InvalidEntityFixed. Cancel, OnDeactivate and the ApplicationClosing flag stop the
 * asynchronous migration and close any open correction screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Draverix.Revisal.Migration;
using Draverix.Revisal.UI.Common;
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Screens;
using Caliburn.ShellFramework.Questions;
using NHibernate.Linq;
using NHibernate.Context;
using System.ComponentModel;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.Core.InversionOfControl;
using System.IO;
using Caliburn.ShellFramework;
using Draverix.Revisal.UI.Common.Wizard;
using Microsoft.Win32;
using System.Windows;
using System.Configuration;
using System.Windows.Controls;
using Draverix.Revisal.UI.Common.Extensions;
using Revisal.Entities;

namespace Draverix.Revisal.UI.Import
{
    /// <summary>
    /// Implements IHandle&lt;ApplicationClosing&gt;, so the Subscribe call in OnInitialize lets
    /// Handle receive the closing message that the contract and salariat screens check.
    /// </summary>
    [Export]
    public class ImportViewModel : Screen, IHandle<ApplicationClosing>
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ImportViewModel));
        /// <summary>
        /// Lock object used by AddToFailedEntities, so additions to _failed are serialized
        /// whichever thread raises the runner event.
        /// </summary>
        private readonly object _syncLock = new object();
        /// <summary>
        /// Reset each time _migrationRunner_OnInvalidData receives an entity that needs correcting.
        /// </summary>
        private readonly AutoResetEvent _waitHandle = new AutoResetEvent(false);

        /// <summary>
        /// The invalid entity being corrected. The deactivation handlers write the edited entity
        /// into it and pass this same object back to the runner, so only one correction is tracked
        /// at a time.
        /// </summary>
        private AutoMappedAuditableEntity _currentEntity;
        private string _detaliiAngajator;
        private int _failedAngajatori;
        private int _failedContracte;
        private int _failedSalariati;
        private IQueryable<AngajatorSummary> _items;
        private IMigrationRunner _migrationRunner;
        private List<AutoMappedAuditableEntity> _result;
        private AngajatorSummary _selectedItem;
        private int _skipedSalariati;
        private string _startButton;
        private string _stopPauseButton;
        private bool _startEnabled;
        private bool _startImportingEnabled;
        private int _successfulAngajatori;
        private int _successfulContracte;
        private int _successfulSalariati;
        private bool _updateInProgress;
        private WindowState _currentWindowState;
        /// <summary>
        /// Settings.Folder value saved when the runner adds an angajator that has its own folder.
        /// AdaugaAngajatorDeactivated restores it when the edited angajator does not exist.
        /// </summary>
        private string _oldSettingsFolder;
        /// <summary>
        /// Set by Handle(ApplicationClosing). When a contract or salariat screen opens with this
        /// flag set, the migration is cancelled and this screen closes instead of the wizard
        /// advancing.
        /// </summary>
        private bool applicationClosing;
        /// <summary>
        /// Set to true only after the user confirms Cancel. It makes the deactivation handlers drop
        /// their screen reference; the angajator and salariat handlers then also skip reporting a
        /// fix.
        /// </summary>
        private bool manualWindowClose;
        private IScreen adaugaAngajatorScreen;
        private ContractCorectieWizard contractCorectieScreen;
        private SalariatModificareWizard salariatModificareScreen;

        /// <summary>
        /// Entities whose auto-mapping failed. Start replaces this with a new list on every run.
        /// </summary>
        private List<AutoMappedAuditableEntity> _failed = new List<AutoMappedAuditableEntity>();
        /// <summary>
        /// Display text for each ImportStatus. Status always holds one of these strings, so checks
        /// such as those in Cancel and OnDeactivate compare strings against
        /// statuses[ImportStatus.Started].
        /// </summary>
        private static Dictionary<ImportStatus, string> statuses = new Dictionary<ImportStatus, string>() {
            { ImportStatus.NotStarted, "In asteptare"},
            { ImportStatus.Incarcat, "Incarcat"},
            { ImportStatus.Started, "In curs de preluare"},
            { ImportStatus.Finished, "Terminat" },
            { ImportStatus.Canceled, "Anulat" },
            { ImportStatus.Error, "Eroare" },
        };
        private string _status = statuses[ImportStatus.NotStarted];

        [Import]
        public ICurrentSessionContext CurrentSessionContext { get; set; }
        [Import]
        public IEventAggregator EventAggregator { get; set; }
        /// <summary>
        /// Assigned from outside this class. It must be non-null before
        /// _migrationRunner_OnInvalidData handles a non-null entity, because that handler calls
        /// Post on it.
        /// </summary>
        public SynchronizationContext SinchronizationContext { get; set; }
        /// <summary>
        /// ChangeVisibility sets this to Minimized while a correction screen is active and to
        /// Normal to restore the window.
        /// </summary>
        public WindowState CurrentWindowState
        {
            get { return _currentWindowState; }
            set
            {
                if (value == _currentWindowState) return;
                _currentWindowState = value;
                NotifyOfPropertyChange(() => CurrentWindowState);
            }
        }
        /// <summary>
        /// Derived value: true only when an angajator is selected and no update is running. Both
        /// the SelectedAngajatori and UpdateInProgress setters recompute it.
        /// </summary>
        public bool StartImportingEnabled
        {
            get { return _startImportingEnabled; }
            set
            {
                if (value == _startImportingEnabled) return;
                _startImportingEnabled = value;
                NotifyOfPropertyChange(() => StartImportingEnabled);
            }
        }
        public string DetaliiAngajator
        {
            get { return _detaliiAngajator; }
            set
            {
                if (value == _detaliiAngajator) return;
                _detaliiAngajator = value;
                NotifyOfPropertyChange(() => DetaliiAngajator);
            }
        }
        /// <summary>
        /// Equals on two different query objects is false, so each freshly built query assigned in
        /// OnInitialize or Start raises the change notification.
        /// </summary>
        public IQueryable<AngajatorSummary> Angajatori
        {
            get { return _items; }
            set
            {
                if (!Equals(value, _items))
                {
                    _items = value;
                    NotifyOfPropertyChange(() => Angajatori);
                }
            }
        }
        /// <summary>
        /// Besides storing the selection, the setter refreshes DetaliiAngajator and
        /// StartImportingEnabled. Selecting null keeps the previous DetaliiAngajator text, because
        /// SetDetaliiAngajator writes only for a non-null selection.
        /// </summary>
        public AngajatorSummary SelectedAngajatori
        {
            get { return _selectedItem; }
            set
            {
                if (value == _selectedItem) return;
                _selectedItem = value;
                NotifyOfPropertyChange("SelectedItem");
                SetDetaliiAngajator();
                StartImportingEnabled = (SelectedAngajatori != null && !UpdateInProgress);
            }
        }
        /// <summary>
        /// Turning this off in _migrationRunner_OnMigrationCompleted re-enables StartImporting when
        /// an angajator is still selected.
        /// </summary>
        public bool UpdateInProgress
        {
            get { return _updateInProgress; }
            set
            {
                if (value == _updateInProgress) return;
                _updateInProgress = value;
                NotifyOfPropertyChange(() => UpdateInProgress);            
                StartImportingEnabled = (SelectedAngajatori != null && !_updateInProgress);

            }
        }
        /// <summary>
        /// The success counters are incremented in runner_OnAutoMapped. When a migration resumes,
        /// OnInitialize seeds them from the migration log, so the totals continue from the earlier
        /// run.
        /// </summary>
        public int SuccessfulAngajatori
        {
            get { return _successfulAngajatori; }
            set
            {
                if (value != _successfulAngajatori)
                {
                    _successfulAngajatori = value;
                    NotifyOfPropertyChange(() => SuccessfulAngajatori);
                }
            }
        }
        public int SuccessfulSalariati
        {
            get { return _successfulSalariati; }
            set
            {
                if (value != _successfulSalariati)
                {
                    _successfulSalariati = value;
                    NotifyOfPropertyChange(() => SuccessfulSalariati);
                }
            }
        }
        public int SuccessfulContracte
        {
            get { return _successfulContracte; }
            set
            {
                if (value != _successfulContracte)
                {
                    _successfulContracte = value;
                    NotifyOfPropertyChange(() => SuccessfulContracte);
                }
            }
        }
        /// <summary>
        /// The failure counters are incremented only in runner_OnAutoMapped and are reset to zero
        /// only on the fresh-file path of Start.
        /// </summary>
        public int FailedAngajatori
        {
            get { return _failedAngajatori; }
            set
            {
                if (value == _failedAngajatori) return;
                _failedAngajatori = value;
                NotifyOfPropertyChange(() => FailedAngajatori);
            }
        }
        public int FailedSalariati
        {
            get { return _failedSalariati; }
            set
            {
                if (value == _failedSalariati) return;
                _failedSalariati = value;
                NotifyOfPropertyChange(() => FailedSalariati);
            }
        }
        /// <summary>
        /// Counts salariat records that failed with Skiped set; these are not added to
        /// FailedSalariati.
        /// </summary>
        public int SkipedSalariati
        {
            get { return _skipedSalariati; }
            set
            {
                if (value == _skipedSalariati) return;
                _skipedSalariati = value;
                NotifyOfPropertyChange(() => SkipedSalariati);
            }
        }
        public int FailedContracte
        {
            get { return _failedContracte; }
            set
            {
                if (value == _failedContracte) return;
                _failedContracte = value;
                NotifyOfPropertyChange(() => FailedContracte);
            }
        }
        public string StartButton
        {
            get { return _startButton; }
            set
            {
                if (value == _startButton) return;
                _startButton = value;
                NotifyOfPropertyChange(() => StartButton);
            }
        }
        public string StopPauseButton
        {
            get { return _stopPauseButton; }
            set
            {
                if (value == _stopPauseButton) return;
                _stopPauseButton = value;
                NotifyOfPropertyChange(() => StopPauseButton);
            }
        }
        public bool StartEnabled
        {
            get { return _startEnabled; }
            set
            {
                if (value == _startEnabled) return;
                _startEnabled = value;
                NotifyOfPropertyChange(() => StartEnabled);
            }
        }
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (value != _status)
                {
                    _status = value;
                    NotifyOfPropertyChange(() => Status);
                }
            }
        }
        [Import]
        public ISettings Settings { get; set; }
        [Import]
        public IServiceLocator ServiceLocator { get; set; }
        [Import]
        public IWindowManager WindowManager { get; set; }
        public List<AutoMappedEntity> ImportedItems { get; set; }

        public ChangeActiveItemDelegate ChangeActiveItem { get; set; }

        /// <summary>
        /// Builds "Denumire, Cif". For example, Denumire "Alfa" and Cif "123" produce "Alfa, 123".
        /// </summary>
        private void SetDetaliiAngajator()
        {
            if (SelectedAngajatori != null)
            {
                DetaliiAngajator = string.Format("{0}, {1}", SelectedAngajatori.Denumire, SelectedAngajatori.Cif);
            }
        }

        /// <summary>
        /// Returns the directory of the per-user roaming configuration file. OnInitialize uses it
        /// as MigrationLogBasePath, so the migration log is kept beside the user configuration.
        /// </summary>
        private static string GetUserAppDataRoamingBasePath()
        {
            System.Configuration.Configuration config;
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
            return Path.GetDirectoryName(config.FilePath);
        }

        /// <summary>
        /// Wires the runner events before any runner call, so a resumed migration reports through
        /// the same handlers as a new one. It then restores the list, selection, counters and
        /// status from the migration log when resuming.
        /// </summary>
        protected override void OnInitialize()
        {
            // Subscribing here is what lets Handle receive ApplicationClosing later.
            EventAggregator.Subscribe(this);
            ChangeVisibility(true);
            StartEnabled = true;
            manualWindowClose = false;

            Angajatori = new List<AngajatorSummary>().AsQueryable();
            DisplayName = "Preluare baza de date din V 2.4.0";

            // A new runner is created on each initialization, and every handler below is attached
            // to this instance.
            _migrationRunner = new MigrationRunner() {MigrationLogBasePath = GetUserAppDataRoamingBasePath()};
            _migrationRunner.OnAutoMapped += runner_OnAutoMapped;
            _migrationRunner.OnInvalidData += _migrationRunner_OnInvalidData;
            _migrationRunner.OnMigrationCompleted += _migrationRunner_OnMigrationCompleted;
            _migrationRunner.OnAngajatorAdded += _migrationRunner_OnAngajatorAdded;
            

            StartButton = "Porneste preluare";
            StopPauseButton = "Inchide";


            // Resume happens only when the runner reports a started migration and Settings
            // contains an angajator whose Folder matches the log's AngajatorFolder.
            if (_migrationRunner.IsMigrationStarted() && MigratedAgajatorExists() )
            {
                var log = _migrationRunner.GetMigrationLog();
                if (log != null)
                {
                    try
                    {
                        // If the source database file is gone, the user is told and initialization
                        // stops here. The angajator list then stays empty and the counters stay at
                        // zero.
                        _migrationRunner.ContinueMigration();
                    }
                    catch (FileNotFoundException ex)
                    {
                        WindowManager.ShowMessageBox(String.Format("Baza de date {0}\n nu exista pe disc", ex.FileName));
                        return;
                    }


                    // The list is sorted by AngajatorId and the angajator recorded in the log is
                    // reselected. If it is absent, there is no selection and StartImporting stays
                    // disabled.
                    this.Angajatori = _migrationRunner.GetAngajatori().AsQueryable().OrderBy(a => a.AngajatorId);
                    var selectedAngajator = this.Angajatori.Where(a => a.AngajatorId == log.AngajatorId).FirstOrDefault();
                    if (selectedAngajator != null)
                    {
                        SelectedAngajatori = selectedAngajator;
                        OnItemActivated(SelectedAngajatori);
                    }
                    SuccessfulAngajatori = log.Angajatori;
                    SuccessfulSalariati = log.Salariati;
                    SuccessfulContracte = log.Contracte;

                    Status = statuses[ImportStatus.Started];


                    // Disabling Start leaves StartImporting as the only way to continue the
                    // resumed migration.
                    StartButton = "Continua preluare";
                    StopPauseButton = "Inchide";
                    StartEnabled = false;
                }
            }
       

            base.OnInitialize();
        }


        /// <summary>
        /// Empty hook, called after OnInitialize restores the selection from the migration log.
        /// </summary>
        public virtual void OnItemActivated(AngajatorSummary entity)
        {

        }

        /// <summary>
        /// Switches Settings.Folder to the new angajator's folder and remembers the previous one.
        /// For example, with Folder "A" and entity.Folder "B", _oldSettingsFolder becomes "A" and
        /// Folder becomes "B". A null or empty entity.Folder leaves Settings unchanged.
        /// </summary>
        void _migrationRunner_OnAngajatorAdded(object sender, EventArgs<AutoMappedAngajator> e)
        {
            var entity = e.Data;
            if (entity == null) return;

            if(!String.IsNullOrEmpty(entity.Folder))
            {
                _oldSettingsFolder = Settings.Folder;
                Settings.Folder = entity.Folder;
            }
        }

        /// <summary>
        /// A null entity, or one with a null Entity, is reported back at once as
        /// InvalidEntityFixed(null) and no screen opens. An EntityName other than the three cases
        /// posts nothing.
        /// </summary>
        void _migrationRunner_OnInvalidData(object sender, EventArgs<AutoMappedAuditableEntity> e)
        {
            _currentEntity = e.Data;
            if (_currentEntity == null || _currentEntity.Entity == null)
            {
                _migrationRunner.InvalidEntityFixed(null);
                return;
            }
            _waitHandle.Reset();
            switch (_currentEntity.EntityName)
            {
                case EntityNames.Angajator:
                    {
                        // Post queues OpenAngajatorScreen on the synchronization context and
                        // returns immediately. The screen opens on that context's thread, not
                        // inside this handler.
                        SinchronizationContext.Post(OpenAngajatorScreen, _currentEntity);
                    }
                    break;
                case EntityNames.Contract:
                    {
                        SinchronizationContext.Post(OpenContractScreen, _currentEntity);
                    }
                    break;
                case EntityNames.Salariat:
                    {
                        SinchronizationContext.Post(OpenAddSalariatScreen, _currentEntity);
                    }
                    break;
              
            }
        }

        /// <summary>
        /// Handles three outcomes. On success it stores the result and sets Finished. On error it
        /// shows specific messages for version and skipped-angajator errors and logs the error. It
        /// always clears UpdateInProgress at the end.
        /// </summary>
        void _migrationRunner_OnMigrationCompleted(object sender, MigrationEventArgs e)
        {
            if (e.Error == null && !e.Canceled)
            {
                _result = e.Result;
                Status = statuses[ImportStatus.Finished];
                WindowManager.ShowMessageBox("S-a incheiat preluarea datelor.", "Operatiune realizata");
            }
            else
            {
                if (e.Error != null)
                {
                    // Shows the found and expected values side by side for the DB, application and
                    // COR versions taken from the exception.
                    if (e.Error is InvalidVersionException)
                    {
                        var errorMessage = String.Format("Baza de date incarcata nu indeplineste cerintele necesare preluarii:\n\nVersiune DB gasita/asteptata: {0} / {1}\nVersiune aplicatie gasita/asteptata: {2} / {3}\nVersiune COR gasita/asteptata: {4} / {5}\n"
                            , (e.Error as InvalidVersionException).FoundVersion.VersiuneDB
                            , (e.Error as InvalidVersionException).ExpectedVersion.VersiuneDB
                            , (e.Error as InvalidVersionException).FoundVersion.VersiuneApp
                            , (e.Error as InvalidVersionException).ExpectedVersion.VersiuneApp
                            , (e.Error as InvalidVersionException).FoundVersion.VersiuneCOR
                            , (e.Error as InvalidVersionException).ExpectedVersion.VersiuneCOR);
                        WindowManager.ShowMessageBox(errorMessage, "Eroare preluare date", null, Answer.Yes);
                    }

                    if (e.Error is AngajatorSkippedException)
                    {
                        var errorMessage = String.Format("S-a incheiat preluarea datelor fara a se salva informatiile despre angajatorul \n{0} / {1} \ndin baza de date versiunea 204 in baza de date versiunea 500\n"
                            , (e.Error as AngajatorSkippedException).Denumire
                            , (e.Error as AngajatorSkippedException).Identificator);
                        WindowManager.ShowMessageBox(errorMessage, "Operatiune realizata", null, Answer.Yes);
                    }

                    // Every error is logged, including error types that have no message box above.
                    Log.Error(e.Error);
                }
                // Canceled takes precedence: if both Canceled and Error are set, the status is the
                // Canceled text.
                Status = e.Canceled ? statuses[ImportStatus.Canceled] : statuses[ImportStatus.Error];
            }
            UpdateInProgress = false;
            StopPauseButton = "Inchide";
        }

        /// <summary>
        /// Failed entities are added to _failed and counted by EntityName. Salariat failures are
        /// split into skipped and failed, while contract failures with Skiped set are not counted
        /// at all. Successes increment the matching success counter. Other entity names change no
        /// counter, although a failed one is still added to _failed.
        /// </summary>
        void runner_OnAutoMapped(object sender, EventArgs<AutoMappedAuditableEntity> e)
        {
            if (!e.Data.Success)
            {
                AddToFailedEntities(e.Data);
                switch (e.Data.EntityName)
                {
                    case EntityNames.Angajator:
                        FailedAngajatori++;
                        break;
                    case EntityNames.Salariat:
                        if (e.Data.Skiped)
                            SkipedSalariati++;
                        else
                            FailedSalariati++;
                        break;
                    case EntityNames.Contract:
                        if (!e.Data.Skiped)
                            FailedContracte++;
                        break;
                }
            }
            else
            {
                switch (e.Data.EntityName)
                {
                    case EntityNames.Angajator:
                        SuccessfulAngajatori++;
                        break;
                    case EntityNames.Salariat:
                        SuccessfulSalariati++;
                        break;
                    case EntityNames.Contract:
                        SuccessfulContracte++;
                        break;
                }
            }
        }

        /// <summary>
        /// Called from runner_OnAutoMapped; the lock keeps concurrent Add calls on _failed from
        /// interleaving.
        /// </summary>
        public void AddToFailedEntities(AutoMappedAuditableEntity entity)
        {
            lock (_syncLock)
            {
                _failed.Add(entity);
            }
        }

        /// <summary>
        /// Does nothing while an update is running. The resume branch continues the logged
        /// migration and returns without resetting the counters or showing the file dialog.
        /// Otherwise it zeroes the counters, asks for an .mdb file, initializes the runner and
        /// lists the file's angajatori.
        /// </summary>
        public void Start()
        {
            if (!UpdateInProgress)
            {
                _failed = new List<AutoMappedAuditableEntity>();
                _result = new List<AutoMappedAuditableEntity>();
                if (_migrationRunner.IsMigrationStarted() && MigratedAgajatorExists())
                {
                   
                    try
                    {
                        _migrationRunner.ContinueMigration();
                    }
                    catch (FileNotFoundException ex)
                    {
                        WindowManager.ShowMessageBox(String.Format("Baza de date {0}\n nu exista pe disc", ex.FileName));
                    }
                    return;
                }
                // The chained assignment sets all seven counters to 0 through their setters.
                FailedAngajatori = SkipedSalariati = FailedSalariati = FailedContracte = SuccessfulAngajatori = SuccessfulSalariati = SuccessfulContracte = 0;

                var fileDialog = new OpenFileDialog { FileName = "Document", DefaultExt = ".mdb", Filter = "Access Database (.mdb)|*.mdb" };
                var dialogResult = fileDialog.ShowDialog();
                // ShowDialog returns bool?. GetValueOrDefault treats null as false, so only an
                // explicit OK continues.
                if (dialogResult.GetValueOrDefault() == true)
                {
                    Status = statuses[ImportStatus.Incarcat];
                    var fileName = fileDialog.FileName;
                    if (string.IsNullOrEmpty(fileName))
                        return;


                    // Any exception from Initialize or GetAngajatori shows the invalid-file
                    // message and leaves Angajatori unchanged, while Status stays at the Incarcat
                    // text set above.
                    try
                    {
                        _migrationRunner.Initialize(fileName, Properties.Settings.Default.RootFolder);
                        Angajatori = _migrationRunner.GetAngajatori().AsQueryable().OrderBy(a => a.AngajatorId);
                    }
                    catch (Exception)
                    {
                        WindowManager.ShowMessageBox("Fisier baza de date corupt sau invalid.");
                    }

                }
            }
        }

        /// <summary>
        /// True only when a migration log exists and at least one Settings.Angajatori entry has a
        /// Folder equal to log.AngajatorFolder. A null log gives false.
        /// </summary>
        private bool MigratedAgajatorExists()
        {
            var log = _migrationRunner.GetMigrationLog();
            if (log != null)
            {
                var deFolosit = Settings.Angajatori.Where(a => a.Folder == log.AngajatorFolder);
                if (deFolosit.Count() > 0) return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the button text first, even on paths that return early. It requires an idle runner
        /// and a selection. A new migration is refused if the angajator already exists in Settings.
        /// A resumed one switches Settings to the logged folder and publishes
        /// AngajatorCurentChanged. Then it runs the migration asynchronously for the selected
        /// angajator only.
        /// </summary>
        public void StartImporting()
        {
            StopPauseButton = "Suspenda";
            if (!UpdateInProgress)
            {
                if (_migrationRunner != null)
                {
                    AngajatorInfo angajatorInfo;
                    if (SelectedAngajatori != null)
                    {
                        if (!_migrationRunner.IsMigrationStarted())
                        {
                            // When DetaliiAngajator is null, the duplicate check is skipped and
                            // the import proceeds.
                            if (SelectedAngajatori.DetaliiAngajator != null)
                            {
                                angajatorInfo = Settings.GetAngajatorInfo(SelectedAngajatori.DetaliiAngajator);

                                // Nume is compared after ToUpper, so "Alfa" and "ALFA" count as
                                // the same angajator; Identificator must match exactly.
                                var angajator =
                                    Settings.Angajatori.Where(a => a.Identificator == angajatorInfo.Identificator && a.Nume.ToUpper() == angajatorInfo.Nume.ToUpper()).FirstOrDefault();
                                if (angajator != null)
                                {
                                    WindowManager.ShowMessageBox(string.Format("Angajatorul cu identificatorul {0} si denumirea {1} exista deja in baza de date", SelectedAngajatori.Cif, SelectedAngajatori.Denumire), "Eroare");
                                    return;
                                }
                            }
                        
                        }
                        else
                        {
                            var migrationLog = _migrationRunner.GetMigrationLog();
                           
                            // The angajator from the log is initialized before Settings.Folder
                            // points at it, and only then is the change published.
                            Settings.InitializeazaAngajator(migrationLog.AngajatorFolder);
                            Settings.Folder = migrationLog.AngajatorFolder;
                            EventAggregator.Publish(new AngajatorCurentChanged());
                        }
 
                        Status = statuses[ImportStatus.Started];
                        // Setting this to true also disables StartImporting until
                        // _migrationRunner_OnMigrationCompleted clears it.
                        UpdateInProgress = true;

                        _migrationRunner.SetAngajatoriToBeImported(new List<AngajatorSummary>{SelectedAngajatori});
                        _migrationRunner.RunMigrationAsync();
                    }
                }
            }
        }

        /// <summary>
        /// While Status is the Started text, the user is asked to confirm. On Ok the migration is
        /// cancelled, manualWindowClose is set before any correction screen is closed so their
        /// deactivation handlers see it, and this screen closes. In any other status it closes
        /// directly.
        /// </summary>
        public void Cancel()
        {
            System.Action<Answer> close = (answer) =>
            {
                if (answer == Answer.Ok)
                {
                    _migrationRunner.CancelAsyncMigration();
                    manualWindowClose = true;
                    if (adaugaAngajatorScreen != null)
                    {
                        adaugaAngajatorScreen.TryClose();
                    }

                    if (contractCorectieScreen != null)
                    {
                        contractCorectieScreen.TryClose();
                    }

                    if (salariatModificareScreen != null)
                    {
                        salariatModificareScreen.TryClose();
                    }

                    this.TryClose();
                }
            };

            if (Status == statuses[ImportStatus.Started])
            {
                this.WindowManager.ShowMessageBox("Doriti sa suspendati operatia de preluare date?", "Atentie", close, Answer.Ok, Answer.Cancel);
            }
            else
            {
                this.TryClose();
            }
        }

        /// <summary>
        /// Clears the MigrationLog instance before the base close runs.
        /// </summary>
        public override void TryClose(bool? dialogResult)
        {
            MigrationLog.ClearInstance();
            base.TryClose(dialogResult);
        }

        /// <summary>
        /// If the migration is still in the Started status, it is cancelled. ImportClosing is then
        /// published on every deactivation.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            if (Status == statuses[ImportStatus.Started])
            {
                _migrationRunner.CancelAsyncMigration();
            }
            this.EventAggregator.Publish(new ImportClosing());
            base.OnDeactivate(close);
        }

        /// <summary>
        /// Ignores state that is not an AutoMappedAngajator. The initializer re-reads Localitate,
        /// DomeniuActivitate and Nationalitate by Id from the current session, so the editor works
        /// with session-loaded instances rather than the objects built by the runner.
        /// </summary>
        private void OpenAngajatorScreen(object state)
        {
            var angajator = state as AutoMappedAngajator;
            if(angajator == null) return;

            adaugaAngajatorScreen = this.OpenScreen<AdaugaAngajator>("Angajator invalid", (a) =>
            {
                var session = this.CurrentSessionContext.CurrentSession();
                var entity = angajator.AngajatorEntity;
             
                if (entity.Localitate != null)
                {
                    entity.Localitate = session.Get<Localitate>(entity.Localitate.Id);
                }

                if (entity.Detalii != null && entity.Detalii.DomeniuActivitate != null)
                {
                    entity.Detalii.DomeniuActivitate = session.Get<DomeniuActivitate>(entity.Detalii.DomeniuActivitate.Id);
                }

                // For a persoana fizica with no Nationalitate, the one named "România" is used.
                // Single throws unless exactly one such row exists.
                if (angajator.AngajatorEntity.Detalii is DetaliiAngajatorPersoanaFizica)
                {
                    (entity.Detalii as DetaliiAngajatorPersoanaFizica).Nationalitate =
                        (entity.Detalii as DetaliiAngajatorPersoanaFizica).Nationalitate != null ?
                        session.Get<Nationalitate>((entity.Detalii as DetaliiAngajatorPersoanaFizica).Nationalitate.Id)
                        : session.Query<Nationalitate>().Single(n => n.Nume == "România");
                }
                a.Inregistrare = false;
                a.Entity = angajator.AngajatorEntity;
                a.IsPreluare = true;
                a.IsImport = true;
            }, null, null);
            // ScreenActivated minimizes this window while the editor is active, and the
            // deactivation handler reports the result to the runner.
            adaugaAngajatorScreen.Deactivated += AdaugaAngajatorDeactivated;
            adaugaAngajatorScreen.Activated += ScreenActivated;
        }

        void ScreenActivated(object sender, ActivationEventArgs e)
        {
            ChangeVisibility(false);
        }

        /// <summary>
        /// Ignores state that is not an AutoMappedContract and contracts with an empty ParentId.
        /// The contract and its current state get empty Ids before they are handed to the wizard.
        /// </summary>
        private void OpenContractScreen(object state)
        {
            var contract = state as AutoMappedContract;
            if (contract == null) return;
            if (contract.ParentId == Guid.Empty) return;

            contract.ContractEntity.Id = Guid.Empty;
            contract.ContractEntity.StareCurenta.Id = Guid.Empty;
            contractCorectieScreen = this.OpenScreen<ContractCorectieWizard>("Contract invalid", (a) =>
            {
                var session = this.CurrentSessionContext.CurrentSession();

                var contractEntity = contract.ContractEntity;
                ((IListScreen)a.ContracteList).SelectedItem = contractEntity;
                // First throws if the session has no Salariat with the contract's salariat Id. Cor
                // falls back to null if no match is found.
                contractEntity.Salariat = session.Query<Salariat>().Where(s => s.Id == contract.ContractEntity.Salariat.Id).First();
                if (contractEntity.Cor != null)
                {
                    contractEntity.Cor = session.Query<Cor>().Where(c => c.Id == contractEntity.Cor.Id).FirstOrDefault();
                }
                a.Entity = contractEntity;
                a.IsImport = true;
                a.IsPreluare = true;
            }, null, null);
            contractCorectieScreen.Deactivated += AdaugaContractDeactivated;
            contractCorectieScreen.Activated += ScreenActivated;

            // If the application is closing, the migration is cancelled and this screen closes
            // instead of the wizard advancing.
            if (applicationClosing)
            {
                _migrationRunner.CancelAsyncMigration();
                this.TryClose();
            }
            else
            {
                contractCorectieScreen.MoveNext();
            }
        }


        /// <summary>
        /// Unlike the other two screens, this one uses the wizard's own session
        /// (SalariatViewModel.Session). It passes ScreenActivated and AdaugaSalariatDeactivated to
        /// OpenScreen instead of subscribing afterwards.
        /// </summary>
        private void OpenAddSalariatScreen(object state)
        {
            var entity = state as AutoMappedSalariat;
            if (entity != null)
            {
                entity.SalariatEntity.Id = Guid.Empty;

                salariatModificareScreen = this.OpenScreen<SalariatModificareWizard>("Salariat invalid", a =>
                                                                                  {
                                                                                      var session = a.SalariatViewModel.Session;
                                                                                  
                                                                                      var salariat = entity.SalariatEntity;
                                                                                  
                                                                                      a.SalariatList.SelectedItem = salariat;
                                                                                      if (salariat.Localitate != null)
                                                                                      {
                                                                                          salariat.Localitate = session.Get<Localitate>(salariat.Localitate.Id);
                                                                                      }
                                                                                      if (salariat.Nationalitate != null)
                                                                                      {
                                                                                          salariat.Nationalitate = session.Get<Nationalitate>(salariat.Nationalitate.Id);
                                                                                      }
                                                                                      // Single requires exactly one Angajator in the
                                                                                      // wizard's session, and it throws otherwise.
                                                                                      salariat.Angajator = session.Query<Angajator>().Single();
                                                                                      a.IsImport = true;
                                                                                      a.IsPreluare = true;
                                                                                  }, ScreenActivated, AdaugaSalariatDeactivated);

                // The closing check and MoveNext run only when the wizard can advance; otherwise
                // it stays on its current step.
                if (salariatModificareScreen.CanMoveNext)
                {
                    if (applicationClosing)
                    {
                        _migrationRunner.CancelAsyncMigration();
                        this.TryClose();
                    }
                    else
                    {
                        salariatModificareScreen.MoveNext();
                    }
                }
            }
        }

       

        /// <summary>
        /// After a confirmed Cancel it only drops the screen reference. Otherwise it passes the
        /// edited entity back to the runner, with an entity whose Exists is false reported as null.
        /// </summary>
        void AdaugaSalariatDeactivated(object sender, DeactivationEventArgs e)
        {
            var control = sender as SalariatModificareWizard;
            if (manualWindowClose)
            {
                salariatModificareScreen = null;
            }
            else
            {
                if (control != null && control.Entity != null)
                {
                    _currentEntity.Entity = control.Entity.Exists ? control.Entity : null;
                    _migrationRunner.InvalidEntityFixed(_currentEntity);
                }
            }
        }

        /// <summary>
        /// On a confirmed Cancel it drops the screen reference. In both cases it reports the
        /// entity, null when Exists is false, whenever the wizard has one.
        /// </summary>
        void AdaugaContractDeactivated(object sender, DeactivationEventArgs e)
        {
            var control = sender as ContractCorectieWizard;
            if (manualWindowClose)
            {
                contractCorectieScreen = null;
            }
            if (control != null && control.Entity != null)
            {
                _currentEntity.Entity = control.Entity.Exists ? control.Entity : null;
                _migrationRunner.InvalidEntityFixed(_currentEntity);
            }
        }

        /// <summary>
        /// After a confirmed Cancel it only drops the reference. Otherwise it reports the entity.
        /// If that entity does not exist, it restores the Settings folder saved in
        /// _migrationRunner_OnAngajatorAdded, re-initializes it, and shows this window again.
        /// </summary>
        void AdaugaAngajatorDeactivated(object sender, DeactivationEventArgs e)
        {
            var control = sender as AdaugaAngajator;
            if (manualWindowClose)
            {
                adaugaAngajatorScreen = null;
                return;
            }
            else
            {
                if (control != null && control.Entity != null)
                {
                    _currentEntity.Entity = control.Entity.Exists ? control.Entity : null;
                    _migrationRunner.InvalidEntityFixed(_currentEntity);
                    if (!control.Entity.Exists)
                    {
                        Settings.Folder = _oldSettingsFolder;
                        Settings.InitializeazaAngajator(_oldSettingsFolder);
                        ChangeVisibility(true);
                    }
                }
            }
        }

        /// <summary>
        /// Minimizes instead of hiding, so the window can be restored through CurrentWindowState.
        /// </summary>
        private void ChangeVisibility(bool visible)
        {

            CurrentWindowState = visible ? WindowState.Normal : WindowState.Minimized;
        }


        /// <summary>
        /// Only sets the flag. A correction screen that is already open is unaffected, because the
        /// flag is read only when a contract or salariat screen opens.
        /// </summary>
        public void Handle(ApplicationClosing message)
        {
            applicationClosing = true;
        }
    }
}
