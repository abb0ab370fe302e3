/*
 * Imports an employer's data into the application in two ways: by copying a whole employer folder
 * (a GUID-named directory holding Revisal.db) into the settings root folder, or by reading an .rvs
 * export file. The .rvs path comes in two kinds: a plain import that creates a new employer with
 * its active employees, and a transfer import that attaches moved contracts to the employer open
 * now. Both .rvs paths read the file through ValidateRvs and write through a Batcher, whose
 * session and per-item error callback (LogError) are shared by the helper methods. On failure, the
 * previously selected employer folder is restored in Settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Caliburn.ShellFramework.Questions;
using Microsoft.VisualBasic.FileIO;
using NHibernate;
using NHibernate.Linq;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Exported through MEF as IImportAngajator; the collaborators below are set by property
    /// injection, so they are only available after composition.
    /// </summary>
    [Export(typeof(IImportAngajator))]
    public class ImportAngajator : IImportAngajator
    {
        [Import]
        public ISettings Settings { get; set; }

        /// <summary>
        /// Lazy, so the backup service is only created when a transfer import reaches
        /// PreconditiiImportMutare.
        /// </summary>
        [Import]
        public Lazy<ISalveazaBazaDeDate> Backup { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        /// <summary>
        /// Used only to publish validation results when a transfer .rvs fails validation.
        /// </summary>
        [Import]
        public IEventAggregator EventAggregator { get; set; }

        [Import]
        IApplication Application { get; set; }

        /// <summary>
        /// Lets the user pick a folder, then requires exactly one Revisal.db anywhere beneath it,
        /// searching subfolders too; zero or several matches stop with an error, and any exception
        /// is logged with the source path.
        /// </summary>
        public void Import()
        {
            var fbd = new FolderBrowserDialog
            {
                Description = "Selectati folder angajator ...",
                ShowNewFolderButton = false
            };
            // Starts the dialog at the last export location when one is stored, otherwise at the
            // computer root.
            if (!Utils.IsNullOrEmpty(Settings.LastExportPath))
            {
                fbd.SelectedPath = Settings.LastExportPath;
            }
            else
            {
                fbd.RootFolder = Environment.SpecialFolder.MyComputer;
            }

            if (fbd.ShowDialog() != DialogResult.OK) { return; }
            var sourcePath = fbd.SelectedPath;
            string[] files;
            try
            {
                files = Directory.GetFiles(sourcePath, "Revisal.db", System.IO.SearchOption.AllDirectories);
                if (files.Length != 1)
                {
                    WindowManager.ShowMessageBox("In directorul selectat trebuie sa existe un singur angajator.", "Eroare");
                    return;
                }
                Import(files[0]);
            }
            catch (Exception ex)
            {
                Application.LogWithMessageBox("Eroare la import angajator... Angajatorul cu directorul sursa " + sourcePath +
                    " nu a fost importat cu succes. \n\n\n" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Derives the employer folder from the database path. For C:\X\{guid}\Revisal.db, the
        /// parent name {guid} must parse as a GUID, oldPath becomes C:\X, the source is C:\X\{guid}
        /// and the destination is RootFolder\{guid}.
        /// </summary>
        private void Import(string databaseFile)
        {
            var filesPath = databaseFile.Split('\\');
            var guidFolder = filesPath[filesPath.Length - 2];
            if (!Utils.IsGuid(guidFolder))
            {
                WindowManager.ShowMessageBox("Angajatorul selectat nu este valid.", "Eroare");
                return;
            }
            var indFolder = databaseFile.LastIndexOf('\\');
            var oldPath = Path.GetDirectoryName(databaseFile.Substring(0, indFolder));
            var itemExists = Settings.Angajatori.Any(a => a.Folder == guidFolder);
            var currentDestination = Path.Combine(Settings.RootFolder, guidFolder);
            var currentSource = Path.Combine(oldPath, guidFolder);
            // An existing destination folder or an already registered employer with the same
            // folder name both count as a clash, and copying then happens only after an explicit
            // Yes.
            if (Directory.Exists(currentDestination) || itemExists)
            {
                WindowManager.ShowMessageBox(
                        "Exista deja un angajator cu aceste date de identificare. Vreti sa suprascrieti ?",
                            "Atentie",
                            answer =>
                            {
                                if (answer == Answer.Yes)
                                    SetAngajator(currentSource, currentDestination, guidFolder);
                            },
                            Answer.Yes, Answer.No);
            }
            else
            {
                SetAngajator(currentSource, currentDestination, guidFolder);
            }
        }

        /// <summary>
        /// Copies the folder, overwriting existing files, then asks Settings to register it. If
        /// registration returns false or anything throws, the employer that was selected before is
        /// reinitialized.
        /// </summary>
        private void SetAngajator(string currentSource, string currentDestination, string guidFolder)
        {
            var oldAngajator = Settings.Folder;
            var successfulOperation = false;
            try
            {
                FileSystem.CopyDirectory(currentSource, currentDestination, true);
                if (Settings.ImportaAngajator(guidFolder, Application, WindowManager))
                {
                    WindowManager.ShowMessageBox("Angajator importat cu succes.", "Operatiune realizata");
                    successfulOperation = true;
                }
                else
                {
                    WindowManager.ShowMessageBox("Angajatorul nu a fost importat cu succes.", "Operatiune esuata");
                }
            }
            catch (Exception ex)
            {
                WindowManager.ShowMessageBox("Eroare la import angajator... Angajatorul cu directorul sursa " +
                                                currentSource +
                                                " nu a fost importat cu succes. \n\n\n" + ex.Message);
                Application.LogError(ex);
            }
            if (!successfulOperation)
                Settings.InitializeazaAngajator(oldAngajator);
        }

        /// <summary>
        /// Plain .rvs import. The current folder is remembered before
        /// Settings.InregistreazaAngajator runs, so every failure or refusal below can put it back
        /// through RestoreAngajator.
        /// </summary>
        public void ImportRvs()
        {
            var fileName = GetSelectedFilePath();
            if (Utils.IsNullOrEmpty(fileName)) { return; }
            string oldAngajator = Settings.Folder;
            Settings.InregistreazaAngajator();
            using (var batcher = new Batcher(enableCache: true))
            {
                // oldAngajator is passed so that an exception during validation also restores the
                // previous employer.
                var result = ValidateRvs(fileName, batcher.Session, oldAngajator);
                // An uninitialized result, such as the default value returned by ValidateRvs after
                // an exception, ends the import silently because the error was already shown.
                if (result.IsUninitialized) { return; }
                if (!result.IsValid)
                {
                    NotifyUserAndRestoreAngajator(oldAngajator);
                    return;
                }
                var angajatorId = result.XmlReport.Angajator.Identificator();
                // Existing employers are matched by identifier from the file's employer, not by
                // folder, so several entries can match and all of them are removed on overwrite.
                var angajatoriExistenti = Settings.Angajatori.Where(a => a.Identificator == angajatorId).ToArray();
                if (angajatoriExistenti.Length > 0)
                    WindowManager.ShowMessageBox(
                        "Exista deja un angajator cu aceste date de identificare. Vreti sa suprascrieti ?",
                            "Atentie",
                            answer =>
                            {
                                if (answer == Answer.Yes)
                                {
                                    SaveInfoFromRvs(result, batcher, oldAngajator);
                                    // Older employers with the same code are removed only after
                                    // the new data has been saved, so that a "No" answer leaves
                                    // them untouched. A failed save restores oldAngajator.
                                    if (Settings.Folder != oldAngajator)
                                        Settings.RemoveAngajatori(angajatoriExistenti);
                                }
                                else
                                    RestoreAngajator(oldAngajator);
                            }, Answer.Yes, Answer.No);
                else
                    SaveInfoFromRvs(result, batcher, oldAngajator);
            }
        }

        /// <summary>
        /// Saves the employer and its non-deregistered employees from a validated report. The
        /// filtered query keeps a reference to the original collection, so clearing
        /// XmlReport.Salariati does not empty it; it is enumerated lazily by the batcher.
        /// </summary>
        void SaveInfoFromRvs(ValidationResult result, Batcher batcher, string oldAngajator)
        {
            var salariati = result.XmlReport.Salariati.Where(s => !s.Radiat);
            result.XmlReport.Salariati = null;
            var angajator = result.XmlReport.Angajator;
            batcher.Session.Save(angajator);
            Utils.Audit(angajator, batcher.Session);
            // Each employee is inserted in its own batch step; a step that throws is reported
            // through LogError, and a false result restores the previous employer instead of
            // registering the new one.
            if (batcher.Execute<Salariat>(salariati, (session, salariat) => SalveazaSalariat(session, salariat, TipOperatie.Insert), LogError))
            {
                Settings.AddOrUpdate(angajator);
                WindowManager.ShowMessageBox("RVS importat cu succes.", "Operatiune realizata");
            }
            else
            {
                NotifyUserAndRestoreAngajator(oldAngajator);
            }
        }

        /// <summary>
        /// Used by both .rvs imports. Contracts that are not deregistered and are marked
        /// Actualizare lose their secondment and suspension end dates and take the given operation
        /// type before the employee is saved; both contracts and employee get audit entries. Any
        /// exception propagates to the batcher, otherwise the result is always Success.
        /// </summary>
        static ActionResult SalveazaSalariat(ISession session, Salariat salariat, TipOperatie tipOperatie)
        {
            foreach (var contract in salariat.Contracte.Where(c => !c.Radiat && c.TipOperatie == TipOperatie.Actualizare))
            {
                contract.StareCurenta.DataIncetareDetasare = null;
                contract.StareCurenta.DataIncetareSuspendare = null;
                contract.SetTipOperatie(tipOperatie);
                Utils.Audit(contract, session);
            }
            session.Save(salariat);
            Utils.Audit(salariat, session);
            return ActionResult.Success;
        }

        /// <summary>
        /// Transfer import for the given move type. Unlike the plain import it keeps the current
        /// employer, reports an invalid file through an ImportValidation event, and imports
        /// contracts through SalariatHelper.
        /// </summary>
        public void ImportRvs(TipMutare tipExport)
        {
            var fileName = PreconditiiImportMutare(tipExport);
            if (string.IsNullOrEmpty(fileName)) { return; }

            using (var batcher = new Batcher(enableCache: true))
            {
                var session = batcher.Session;
                var result = ValidateRvs(fileName, session);
                if (result.IsUninitialized)
                {
                    return;
                }

                if (!result.IsValid)
                {
                    EventAggregator.Publish(new ImportValidation { ValidationResult = result });
                    return;
                }

                if (ValidateTipMutare(result, session, tipExport) == false)
                {
                    return;
                }
                var importer = new SalariatHelper(session, Settings, tipExport);
                if (batcher.Execute<Salariat>(result.XmlReport.Salariati, importer.ImportaSalariat, LogError))
                {
                    // IsImportFinished is set to false by SalariatHelper when a contract number
                    // clashed, so the second message points the user to the correction screen for
                    // the renamed contracts.
                    var message = Settings.IsImportFinished == true
                        ? "RVS importat cu succes."
                        : "Fisierul preluat contine contracte cu acelasi numar si aceeasi data ca unele contracte existente in cadrul angajatorului curent.\r\n" +
                          "Navigati in sectiunea Contracte->Operatii contract->Actualizare contracte preluate pentru a corecta numerele de contract invalide (precedate de '{').";
                    WindowManager.ShowMessageBox(message, "Operatiune realizata");
                }
            }
        }

        /// <summary>
        /// Returns an empty string when a previous transfer is still unfinished (only an explicit
        /// false blocks), otherwise backs up the database first and then returns the chosen file,
        /// or null on cancel.
        /// </summary>
        private string PreconditiiImportMutare(TipMutare tipExport)
        {
            if (Settings.IsImportFinished == false)
            {
                WindowManager.ShowMessageBox("Exista o operatiune de transfer/schimbare loc munca/schimbare gestiune registru in progres.", "Eroare");
                return "";
            }
            UIUtils.SalveazaBazaDeDate(Backup, WindowManager, tipExport);
            return GetSelectedFilePath();
        }

        /// <summary>
        /// Accepts the file only if it has at least one contract, every current state is exactly
        /// ContractStareMutare (subclasses fail the GetType test) with the code for this move type,
        /// the destination CUI matches, and no earlier import exists.
        /// </summary>
        bool ValidateTipMutare(ValidationResult result, ISession session, TipMutare tipMutare)
        {
            var stariCurente = result.XmlReport.GetContracte().Select(c => c.StareCurenta).ToList();
            var cui = result.XmlReport.Angajator.Identificator();
            if (stariCurente.Any() == false)
            {
                WindowManager.ShowMessageBox(
                    string.Format("Fisierul preluat nu contine niciun contract in starea de {0}",
                          UIUtils.ToStringLower(tipMutare)), "Eroare");
                return false;
            }
            if (stariCurente.Any(sc => sc.GetType() != typeof(ContractStareMutare) || !(sc.Tip == Utils.ToContractStareCod(tipMutare))))
            {
                WindowManager.ShowMessageBox(
                    string.Format("Contractele preluate trebuie sa fie in starea de {0}.",
                        UIUtils.ToStringLower(tipMutare)), "Eroare");
                return false;
            }

            if (!ValidateAngajatorDestinatieCui(stariCurente, session)) return false;

            // The duplicate check uses only the first contract's move date; it matches the
            // DataImport written by GetDetaliiMutare, so re-importing the same file from the same
            // source is refused.
            var stareMutare = (ContractStareMutare)stariCurente[0];
            var mutariExistente = session.Query<Contract>().Select(c => c.DetaliiMutare).Any(d => d.AngajatorSursaCui == cui && d.DataImport == stareMutare.DataMutare && d.TipMutare == tipMutare);
            if (mutariExistente)
            {
                WindowManager.ShowMessageBox(
                    string.Format("Fisierul de {0} a fost deja preluat.",
                          UIUtils.ToStringLower(tipMutare)), "Eroare");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The casts are valid because ValidateTipMutare has already checked the type of every
        /// state. The message shows the first contract's CUI as the expected one.
        /// </summary>
        bool ValidateAngajatorDestinatieCui(List<ContractStare> stariCurente, ISession session)
        {
            var currentAngajator = UIUtils.Angajator(session);
            if (UIUtils.NuPoateParticipaLaMutari(currentAngajator, WindowManager)) return false;
            // Every contract must name the open employer as destination; one mismatch rejects the
            // whole file.
            if (stariCurente.Any(sc => ((ContractStareMutare)sc).AngajatorCui != currentAngajator.Identificator()))
            {
                WindowManager.ShowMessageBox(
                    string.Format("Contractele trebuie preluate de angajatorul cu CUI/CNP: {0}", ((ContractStareMutare)stariCurente[0]).AngajatorCui),
                    "Eroare");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the WPF-style dialog whose ShowDialog returns a nullable bool, so both false and
        /// null mean cancel and yield null.
        /// </summary>
        string GetSelectedFilePath()
        {
            var fileDialog = new Microsoft.Win32.OpenFileDialog
            {
                DefaultExt = ".rvs",
                Filter = "Export Revisal (.rvs)|*.rvs",
                Title = "Selectati rvs"
            };
            var goodResult = fileDialog.ShowDialog();
            return goodResult != true ? null : fileDialog.FileName;
        }

        /// <summary>
        /// Loads the employer's bonus types keyed by name and validates the file stream against
        /// them in import mode. Duplicate names make ToDictionary throw, which is handled like any
        /// other failure: logged, the employer restored only when oldAngajator is given, and a
        /// default result returned.
        /// </summary>
        ValidationResult ValidateRvs(string fileName, ISession session, string oldAngajator = null)
        {
            try
            {
                var tipuriSpor =
                    session.Query<TipSporAngajator>().ToDictionary(t => t.Nume);

                using (Stream fs = File.OpenRead(fileName))
                {
                    return NhConfiguration.ValidateRvs(fs, forImport: true, tipuriSporAngajator: tipuriSpor);
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                if (oldAngajator != null)
                    RestoreAngajator(oldAngajator);
                return default(ValidationResult);
            }
        }

        /// <summary>
        /// Also the per-item error callback passed to Batcher.Execute, so each failed employee
        /// shows a message box.
        /// </summary>
        void LogError(Exception ex)
        {
            Application.LogErrorWithMessageBox(ex);
        }

        void NotifyUserAndRestoreAngajator(string oldAngajator)
        {
            WindowManager.ShowMessageBox("RVS-ul nu este valid in aceasta versiune de Revisal.", "Operatiune esuata");
            RestoreAngajator(oldAngajator);
        }

        /// <summary>
        /// Folder is assigned before InitializeazaAngajator so the settings point at the restored
        /// employer when it is reloaded.
        /// </summary>
        void RestoreAngajator(string oldAngajator)
        {
            Settings.Folder = oldAngajator;
            Settings.InitializeazaAngajator(oldAngajator);
        }

        /// <summary>
        /// Imports moved employees into the open employer. The per-employee fields are overwritten
        /// on every ImportaSalariat call, so one instance serves one sequential import run;
        /// angajatorCurent is read once when it is constructed.
        /// </summary>
        class SalariatHelper
        {
            Angajator angajatorCurent;
            Salariat existingSalariat;
            Salariat salariat;
            ISettings settings;
            TipMutare tipExport;

            public SalariatHelper(ISession session, ISettings settings, TipMutare tipExport)
            {
                this.angajatorCurent = UIUtils.Angajator(session);
                this.settings = settings;
                this.tipExport = tipExport;
            }

            /// <summary>
            /// Looks up an existing employee by CNP (more than one match makes SingleOrDefault
            /// throw, which the batcher reports). Contracts are processed before SetAngajator
            /// because GetDetaliiMutare must still read the source employer from the imported
            /// employee.
            /// </summary>
            public ActionResult ImportaSalariat(ISession session, Salariat salariat)
            {
                this.salariat = salariat;
                existingSalariat = session.Query<Salariat>().SingleOrDefault(s => s.Cnp == salariat.Cnp);
                ImportContracte(session);
                // With a match, the existing employee, now holding the moved contracts, is saved
                // instead of the imported copy; otherwise the imported employee is moved to the
                // current employer.
                if (existingSalariat != null)
                {
                    salariat = existingSalariat;
                }
                else
                {
                    SetAngajator();
                }
                return ImportAngajator.SalveazaSalariat(session, salariat, tipExport.ToTipOperatie());
            }

            /// <summary>
            /// Reassigns the imported employee and each of its audit entries to the current
            /// employer; a null audit list is treated as empty.
            /// </summary>
            void SetAngajator()
            {
                salariat.Angajator = angajatorCurent;
                foreach (var salariatAudit in (salariat.AuditEntries).EmptyIfNull())
                {
                    salariatAudit.Angajator = angajatorCurent;
                }
            }

            /// <summary>
            /// For each contract: attach it to the existing employee if one was found, record
            /// transfer details, reset its state, and rename it on a number clash. The move date is
            /// read from the state before ReseteazaStare is called.
            /// </summary>
            void ImportContracte(ISession session)
            {
                foreach (var contract in salariat.Contracte)
                {
                    if (existingSalariat != null)
                    {
                        SetExistingSalariat(contract);
                        existingSalariat.Contracte.Add(contract);
                    }
                    var dataMutare = ((ContractStareMutare)contract.StareCurenta).DataMutare;
                    contract.DetaliiMutare = GetDetaliiMutare(salariat.Angajator, dataMutare);
                    contract.ReseteazaStare();
                    // A clash prefixes the number, e.g. 123 becomes {123, and marks the import
                    // unfinished, which blocks further transfers until it is corrected.
                    if (Contracte.ExistsInDatabase(contract, session))
                    {
                        contract.NumarContract = "{" + contract.NumarContract;
                        settings.IsImportFinished = false;
                    }
                }
            }

            /// <summary>
            /// Points the contract and all its audit entries at the existing employee so they are
            /// saved under that record.
            /// </summary>
            void SetExistingSalariat(Contract contract)
            {
                contract.Salariat = existingSalariat;
                foreach (ContractAudit contractAudit in (contract.AuditEntries).EmptyIfNull())
                {
                    contractAudit.Salariat = existingSalariat;
                }
            }

            /// <summary>
            /// Builds the transfer record from the source employer's identifier and name;
            /// DataImport stores the move date from the file, which is the value ValidateTipMutare
            /// later checks to detect a repeated import.
            /// </summary>
            ContractMutareDetalii GetDetaliiMutare(Angajator angajator, DateTime dataMutare)
            {
                var detaliiMutare = NhConfiguration.Get<ContractMutareDetalii>();
                detaliiMutare.AngajatorSursaCui = angajator.Identificator();
                detaliiMutare.AngajatorSursaDenumire = angajator.Detalii.Nume;
                detaliiMutare.DataImport = dataMutare;
                detaliiMutare.TipMutare = tipExport;
                return detaliiMutare;
            }
        }
    }
}
