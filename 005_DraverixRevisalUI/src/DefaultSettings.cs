/*
 * Keeps the application's saved user settings and the list of registered employer databases, each
 * held in a folder under RootFolder. A single exported CurrentSettings wraps
 * Properties.Settings.Default, and most of its setters write through and save at once. Employer
 * work goes through NhConfiguration, which is pointed at one folder at a time. So
 * InitializeazaAngajator, UpgradeDatabase and InregistreazaAngajator change which database later
 * sessions open. Per-employer flags are read and written on the AngajatorInfo whose Folder matches
 * the current Folder.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using NHibernate.Linq;
using Revisal.Entities;
using Revisal.Entities.Extensions;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Properties;
using Settings = Draverix.Revisal.UI.Properties.Settings;

namespace Draverix.Revisal.UI
{
    public class CurrentSettings : ISettings
    {
        /// <summary>
        /// MEF exports this static field as the ISettings, and the private constructor keeps it the
        /// only instance.
        /// </summary>
        [Export] public static ISettings Instance = new CurrentSettings();

        private CurrentSettings()
        {
        }

        public bool HasImportExcel { get { return Settings.Default.HasImportExcel; } }

        /// <summary>
        /// Both limits are stored as text and parsed on every read, so non-numeric text throws
        /// FormatException.
        /// </summary>
        public int ImportExcelMaxAngajari { get { return Int32.Parse(Settings.Default.ImportExcelMaxAngajari); } }

        public int ImportExcelMaxContracte { get { return Int32.Parse(Settings.Default.ImportExcelMaxContracte); } }

        public int CorVersion
        {
            get
            {
                // Maps the stored application version to a COR version. Settings 2 and 3 both give
                // 7, and any value outside 0 to 6 throws.
                switch (Settings.Default.Versiune)
                {
                    case 0: return 5;
                    case 1: return 6;
                    case 2: return 7;
                    case 3: return 7;
                    case 4: return 8;
                    case 5: return 9;
                    case 6: return 10;
                    default: 
                        throw new InvalidOperationException("Uknown COR version for application version " + Settings.Default.Versiune);
                }
            }
        }

        public int CaenVersion 
        {
            get
            {
                // Any application version up to 6 uses CAEN version 2; a higher one throws.
                if (Settings.Default.Versiune <= 6)
                    return 2;

                throw new InvalidOperationException("Uknown CAEN version for application version " + Settings.Default.Versiune);
            }
        }

        public Angajatori Angajatori
        {
            // The list is created lazily on first read; the new empty list is written to disk only
            // by a later Save.
            get { return Settings.Default.Angajatori ?? (Settings.Default.Angajatori = new Angajatori()); }
        }

        public string Folder
        {
            get { return Properties.Settings.Default.Folder; }
            // Each of these setters saves straight away, so one assignment also writes any other
            // pending change in Settings.Default.
            set
            {
                Properties.Settings.Default.Folder = value;
                Save();
            }
        }

        public string RootFolder
        {
            get { return Properties.Settings.Default.RootFolder; }
            set
            {
                Properties.Settings.Default.RootFolder = value;
                Save();
            }
        }

        public string LastExportPath
        {
            get { return Properties.Settings.Default.LastExportPath; }
            set
            {
                Properties.Settings.Default.LastExportPath = value;
                Save();
            }
        }

        public string LastExportRegistruPath
        {
            get { return Properties.Settings.Default.LastExportRegistruPath; }
            set
            {
                Properties.Settings.Default.LastExportRegistruPath = value;
                Save();
            }
        }

        public string LastBackupPath
        {
            get { return Properties.Settings.Default.LastBackupPath; }
            set
            {
                Properties.Settings.Default.LastBackupPath = value;
                Save();
            }
        }

        public string AppVersionXmlUrl
        {
            get { return Properties.Settings.Default.AppVersionXmlUrl; }
        }

        public DateTime LastUpdateCheck
        {
            get { return Properties.Settings.Default.LastUpdateCheck; }
            set
            {
                Properties.Settings.Default.LastUpdateCheck = value;
                Save();
            }
        }

        public string LatestApplicationVersion
        {
            get { return Properties.Settings.Default.LatestApplicationVersion; }
            set 
            {
                Properties.Settings.Default.LatestApplicationVersion = value;
                Save();
            }
        }

        public AngajatorInfo GetAngajatorInfo()
        {
            // Returns null when no registered employer uses the current Folder; SingleOrDefault
            // throws if two do.
            return Angajatori.SingleOrDefault(a => a.Folder == Folder);
        }

        public UrlResponse CheckUpdate(string assemblyVersion)
        {
            // Within seven days of the last check, the cached LatestApplicationVersion is compared
            // with the given one. For example, cached 2.1.0 against running 2.0.5 gives
            // VersiuneVeche, while an equal or older cached version gives VersiuneActualizata.
            if (DateTime.Now.Subtract(LastUpdateCheck) < TimeSpan.FromDays(7))
            {
                var versionLatestFromXml = new Version(LatestApplicationVersion);
                var currentVersion = new Version(assemblyVersion);
                if (versionLatestFromXml > currentVersion)
                    return UrlResponse.VersiuneVeche;

                return UrlResponse.VersiuneActualizata;
            }

            // The timestamp is saved here, so the next seven days are answered from the cache.
            // CheckForNewVersion is returned without reading AppVersionXmlUrl.
            LastUpdateCheck = DateTime.Now;

            return UrlResponse.CheckForNewVersion;
        }

        public void Save()
        {
            Settings.Default.Save();
        }

        /// <summary>
        /// Recomputes from the given session only the flags the contract asked for, each through a
        /// setter that saves.
        /// </summary>
        public void UpdateSettings(SetariContract setari, NHibernate.ISession session)
        {
            if (setari.TrebuieCorectatNumarulContractului)
            {
                IsImportFinished = UIUtils.PreluareMutareFinalizata(session);
            }

            if (setari.TrebuieUpdatatCor)
            {
                IsUpdated = UIUtils.AreUltimulCor(session);
            }
        }

        public void UpgradeDatabases(IApplication application)
        {
            // A current Folder with no registered employer is cleared. This bypasses the Folder
            // setter, so it does not save by itself.
            if (Angajatori.All(a => a.Folder != Folder))
                Properties.Settings.Default.Folder = "";

            foreach (var angajatoriInfo in Angajatori)
            {
                // Because the stored entry is passed in, UpgradeDatabase skips the duplicate
                // prompt and sets IsImportFinished on that entry directly.
                UpgradeDatabase(angajatoriInfo.Folder, application, angajatoriInfo);
            }

            // Each upgrade opens its employer's database; the current employer's is opened again.
            if (!string.IsNullOrEmpty(Folder))
                InitializeazaAngajator(Folder);
        }

        /// <summary>
        /// Opens the employer database in the folder and decides whether it can be used. It returns
        /// null when the database has no employer, when an import is declined as a duplicate, when
        /// its highest COR version is 8 or lower, or when a needed upgrade fails; otherwise it
        /// returns the employer's info. A null angajatorInfo means an import: the info is built
        /// from the database and checked for duplicates.
        /// </summary>
        private AngajatorInfo UpgradeDatabase(string folder, IApplication application, AngajatorInfo angajatorInfo = null,IWindowManager windowManager = null)
        {
            // Points NhConfiguration at this folder, so the session below and later ones use this
            // database.
            InitializeazaAngajator(folder);

            Angajator angajatorcurent;
            int versiunedb;
            int versionapp;
            using (var session = NhConfiguration.OpenSession())
            {
                angajatorcurent = UIUtils.AngajatorOrNull(session);
                if (angajatorcurent == null)
                {
                    application.LogWithMessageBox("Baza de date fara angajator : " + Path.Combine(RootFolder, folder));
                    return null;
                }

                if (angajatorInfo == null)
                {
                    angajatorInfo = GetAngajatorInfo(angajatorcurent, folder);

                    if(ExistaDeja(angajatorInfo, windowManager))
                        return null;
                }
                
                // The highest COR version present decides the path: 8 or below is refused, 9 may
                // be upgraded below, and 10 or more is used as is.
                versiunedb = session.Query<Cor>().Max(c => c.Versiune);
                if (versiunedb <= 8)
                {
                    ShowError(angajatorcurent, application,
                        string.Format(
                            "Versiunea COR {0} nu poate fi importata. Se pot importa date doar din versiunea precedenta de Revisal.",
                            versiunedb));
                    return null;
                }

                angajatorInfo.IsImportFinished = UIUtils.PreluareMutareFinalizata(session);
                versionapp = session.Query<Versiune>().Single().Aplicatie;
            }

            // The upgrade runs only for a COR 9 database whose stored application version differs
            // from the Versiune setting. For example, stored 5 against a setting of 6 is upgraded,
            // but a COR 10 database never is.
            if (versiunedb == 9 && versionapp != Settings.Default.Versiune)
            {
                var dbFolder = Path.Combine(RootFolder, folder);

                // aduce baza la versiunea 10
                var message = NhConfiguration.UpgradeDatabase(dbFolder);

                // migreaza schema la codul actual/noua versiune
                var mapping = new CorMapping
                {
                    Application = application,
                    Settings = this,
                };

                // Either a non-empty message from UpgradeDatabase or a false from UpdateAngajator
                // counts as failure, so the error text may be empty.
                if (message.Length > 0 || !mapping.UpdateAngajator(angajatorInfo))
                {
                    ShowError(angajatorcurent, application, message);
                    return null;
                }
            }

            return angajatorInfo;
        }

        /// <summary>
        /// Returns true only when the user answers No to importing an employer whose Identificator
        /// is already registered. With no match it returns false without asking.
        /// </summary>
        private bool ExistaDeja(AngajatorInfo angajatorInfo, IWindowManager windowManager )
        {
            // daca nu exista angajatori cu acelasi id, return false
            if(Angajatori.All(a => a.Identificator != angajatorInfo.Identificator))
                return false;

            bool cancel = false;
            Action<Caliburn.ShellFramework.Questions.Answer> action = answer =>
                                                                           {
                                                                               cancel =
                                                                                   answer ==
                                                                                   Caliburn.ShellFramework.Questions.
                                                                                       Answer.
                                                                                       No;
                                                                           };

            windowManager.ShowMessageBox("Exista deja un angajator cu aceste date de identificare. Confirmati importul?",
                                         "Atentie",
                                         action,
                                         Caliburn.ShellFramework.Questions.Answer.Yes,
                                         Caliburn.ShellFramework.Questions.Answer.No);

            // cancel holds the answer only if ShowMessageBox runs the callback before returning.
            return cancel;
        }

        private static void ShowError(Angajator angajatorcurent, IApplication application, string message)
        {
            application.LogWithMessageBox(
                string.Format(
                    "Actualizarea bazei de date a esuat pentru angajatorul {0} \n\n{1}",
                    angajatorcurent.Detalii.Nume, message));
        }

        /// <summary>
        /// On success the folder becomes current and the employer is added or refreshed. The Folder
        /// field is set directly, and AddOrUpdate's Save writes it to disk.
        /// </summary>
        public bool ImportaAngajator(string angajatorFolder, IApplication application, IWindowManager windowManager = null)
        {
            var angajator = UpgradeDatabase(angajatorFolder, application, null, windowManager);

            if (angajator == null)
                return false;

            Properties.Settings.Default.Folder = angajatorFolder;

            AddOrUpdate(angajator);

            return true;
        }

        public AngajatorInfo GetAngajatorInfo(Angajator angajator, string folder = null)
        {
            // Uses the current Folder when none is given.
            return new AngajatorInfo
            {
                Identificator = angajator.Identificator(),
                Nume = angajator.Denumire(),
                Folder = folder ?? Folder,
            };
        }

        public AngajatorInfo GetAngajatorInfo(DetaliiAngajator detalii)
        {
            return new AngajatorInfo { Identificator = detalii.Identificator(), Nume = detalii.Denumire(), Folder = Folder };
        }

        /// <summary>
        /// The key is the current Folder, so this records the employer for the active database.
        /// </summary>
        public void AddOrUpdate(Angajator angajator)
        {
            var info = GetAngajatorInfo(angajator);
            AddOrUpdate(info);
        }

        private void AddOrUpdate(AngajatorInfo angajatorinfo)
        {
            // Entries are keyed by Folder. An existing entry keeps its flags and gets only the new
            // name and Identificator.
            var existing = Angajatori.SingleOrDefault(a => a.Folder == angajatorinfo.Folder);
            if (existing == null)
            {
                Angajatori.Add(angajatorinfo);
            }
            else
            {
                existing.Nume = angajatorinfo.Nume;
                existing.Identificator = angajatorinfo.Identificator;
            }
            Save();
        }

        /// <summary>
        /// The lookup uses only the current Folder, since the passed employer contributes no key.
        /// It returns false if no entry exists or removal fails, and saves only on success.
        /// </summary>
        public bool Remove(Angajator angajator)
        {
            var info = GetAngajatorInfo(angajator);
            var existing = Angajatori.SingleOrDefault(a => a.Folder == info.Folder);
            if (existing == null)
                return false;

            if(!Angajatori.Remove(existing))
                return false;
            
            Save();
            
            return true;
        }

        public void RemoveAngajatori(System.Collections.Generic.IEnumerable<AngajatorInfo> angajatoriToDelete)
        {
            foreach (var angajatoriInfo in angajatoriToDelete)
            {
                Angajatori.Remove(angajatoriInfo);
            }
            // A single Save after all removals.
            Save();
        }

        public void InitializeazaAngajator(string angajatorFolder)
        {
            // Resolves the folder under RootFolder so NhConfiguration opens that database from now
            // on.
            var folder = GetDbPath(angajatorFolder);
            NhConfiguration.Initialize(folder);
        }

        public Angajator InregistreazaAngajator()
        {            
            // Each new employer gets a fresh GUID-named folder under RootFolder, filled by
            // NhConfiguration.Copy from the application's base directory.
            var folderName = Guid.NewGuid().ToString();            
            var sourceFolder = AppDomain.CurrentDomain.BaseDirectory;
            var destinationFolder = GetDbPath(folderName);

            Directory.CreateDirectory(destinationFolder);

            NhConfiguration.Copy(sourceFolder, destinationFolder);
            NhConfiguration.Initialize(destinationFolder);

            // The Folder setter saves, making the new folder current before the employer is read.
            // It is not added to Angajatori here.
            Folder = folderName;
            return NhConfiguration.Get<Angajator>();            
        }

        private static string GetDbPath(string folder)
        {
            return Path.Combine(Settings.Default.RootFolder, folder);
        }

        /// <summary>
        /// Both flags live on the current employer's AngajatorInfo. They need the current Folder to
        /// be registered, because GetAngajatorInfo returns null otherwise.
        /// </summary>
        public bool IsUpdated
        {
            get { return GetAngajatorInfo().IsUpdated; }
            set
            {
                GetAngajatorInfo().IsUpdated = value;
                Save();
            }
        }

        public bool IsImportFinished
        {
            get { return GetAngajatorInfo().IsImportFinished; }
            set
            {
                GetAngajatorInfo().IsImportFinished = value;
                Save();
            }
        }
    }

    /// <summary>
    /// Records, from a contract, whether saving it calls for refreshing the current employer's COR
    /// flag and import-finished flag; CurrentSettings.UpdateSettings acts on them.
    /// </summary>
    public class SetariContract
    {
        public bool TrebuieUpdatatCor { get; set; }
        public bool TrebuieCorectatNumarulContractului { get; set; }

        public SetariContract()
        {
        }

        public SetariContract(Contract contract)
        {
            TrebuieUpdatatCor = Contracte.TrebuieUpdatatCor(contract);
            TrebuieCorectatNumarulContractului = Contracte.TrebuieCorectatNumarulContractului(contract);
        }
    }
}
