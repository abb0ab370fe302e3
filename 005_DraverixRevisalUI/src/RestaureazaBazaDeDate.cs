/*
 * Restores employer databases from a backup folder into Settings.RootFolder. CanRestore asks for
 * confirmation, and Restore then searches the chosen folder for every Revisal.db file.
 * RestoreAngajator takes each employer folder name from the path and asks before overwriting a
 * known employer. SetAngajator copies the folder and imports it through Settings. The methods
 * share the destination, source and guidfolder fields and the two result flags. After the loop,
 * Restore reports the outcome, resets Settings.Folder to its starting value and prompts for an
 * employer if the database has none.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Caliburn.ShellFramework.Messaging;
using Caliburn.ShellFramework.Questions;
using Microsoft.VisualBasic.FileIO;
using NHibernate;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IIRestaureazaBazaDeDate))]
    public class RestaureazaBazaDeDate : IIRestaureazaBazaDeDate
    {
        [Import]
        private ISettings Settings { get; set; }

        [Import]
        private global::Revisal.Entities.IApplication Application { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        [Import(RequiredCreationPolicy = CreationPolicy.Shared)]
        public IAngajatorCurentViewModel InformatiiAngajator { get; set; }

        /// <summary>
        /// Result flags, cleared at the start of each Restore. If any employer failed, the error
        /// summary is shown even when others succeeded.
        /// </summary>
        private bool existaerori = false;
        private bool atleastonedbrestored = false;


        public void CanRestore()
        {
            // Exceptions from Restore are caught and shown only when it runs through this
            // callback. A direct call to Restore lets them propagate.
            Action<Answer> answerCallback = (answer) =>
                {
                    try
                    {
                        if (answer == Answer.Yes)
                        {
                            Restore();
                        }
                    }
                    catch (Exception exception)
                    {
                        Application.LogWithMessageBox("Eroare la restaurarea bazei de date...\n\n\n" + exception.Message);
                    }
                };
            WindowManager.ShowMessageBox("Aplicatia dumneavoastra poate contine date care vor fi suprascrise in urma operatiei de restaurare.\nDoriti sa continuati cu restaurarea bazei de date a aplicaţiei? ",
                "Restaurare baza de date", answerCallback, Answer.Yes, Answer.No);
        }

        public void Restore()
        {
            // The flags are reset here so that an earlier run does not change this run's summary.
            existaerori = false;
            atleastonedbrestored = false;
            string folderOriginal = Settings.Folder;
            destination = Settings.RootFolder;

            source = GetFolder();
            // A cancelled dialog returns null, so the method returns before any file or setting
            // has been touched.
            if (Utils.IsNullOrEmpty(source)) return;

            // The search includes every subfolder, so each employer folder anywhere under the
            // chosen folder yields one entry.
            string[] fisiere = System.IO.Directory.GetFiles(source, "Revisal.db", System.IO.SearchOption.AllDirectories);

            if (fisiere.Length == 0)
            {
                WindowManager.ShowMessageBox("In directorul selectat nu exista nici un angajator", "Eroare");
                return;
            }
            
            foreach (string f in fisiere)
            {
                // The first employer folder whose name is not a GUID stops the loop. The summary
                // and the reset of Settings.Folder below still run.
                if (!RestoreAngajator(f)) break;
            }

            // If no errors occurred and nothing was restored, for example because every overwrite
            // prompt was answered No, no summary is shown.
            if (existaerori)
            {
                WindowManager.ShowMessageBox("Baza de date restaurata cu erori", "Operatiune realizata cu erori");
            }
            else if (atleastonedbrestored)
            {
                WindowManager.ShowMessageBox("Baza de date restaurata cu succes", "Operatiune realizata");
            }

            // The folder read at the start is written back and reinitialised whether or not any
            // employer was restored.
            Settings.Folder = folderOriginal;
            Settings.InitializeazaAngajator(folderOriginal);
            ChooseAngajatorIfNotExistent();
        }

        /// <summary>
        /// Returns false only when the folder holding the database is not a GUID. Otherwise it
        /// returns true, whether or not the copy is done.
        /// </summary>
        public bool RestoreAngajator(string dbFilePath)
        {
            string[] folderGUIDSplit = dbFilePath.Split(new char[] { '\\' });
            // The second-to-last path segment is the employer folder. For example,
            // D:\b\x\{guid}\Revisal.db gives {guid}.
            guidfolder = folderGUIDSplit[folderGUIDSplit.Length - 2];

            if (!Utils.IsGuid(guidfolder))
            {
                WindowManager.ShowMessageBox("Revisal backup contine un angajator care nu este valid... " + guidfolder);
                return false;
            }

            int pozitie = dbFilePath.LastIndexOf('\\');
            // This cuts off the file name and then takes the parent directory. For the path above,
            // source becomes D:\b\x, so that SetAngajator can combine it with guidfolder again.
            source = System.IO.Path.GetDirectoryName(dbFilePath.Substring(0, pozitie));

            AngajatorInfo info = Settings.Angajatori.Where(a => a.Folder == guidfolder).FirstOrDefault();
            // The user is asked only when the destination folder exists and Settings already lists
            // that employer. An existing folder that is not in Settings is overwritten without a
            // prompt.
            if (Directory.Exists(System.IO.Path.Combine(destination, guidfolder)) && info != null)
            {
                Action<Answer> callback = (answer) =>
                    {
                        if (answer == Answer.Yes)
                        {
                            SetAngajator();
                        }
                    };

                WindowManager.ShowMessageBox(string.Format("\nDoriti restaurarea datelor pentru angajatorul {0} ({1}) \n", info.Nume, info.Identificator), "Atentie", callback, Answer.Yes, Answer.No);
            }
            else
            {
                SetAngajator();
            }
            return true;
        }

        private string GetFolder()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog()
            {
                Description = "Selectati folderul care contine backup Revisal ...",
                ShowNewFolderButton = false
            };
            // The dialog opens at the last backup path if one is stored, and otherwise at the
            // MyComputer root.
            if (!Settings.LastBackupPath.IsNullOrEmpty())
            {
                dialog.SelectedPath = Settings.LastBackupPath;
            }
            else
            {
                dialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            }
            if (dialog.ShowDialog() != DialogResult.OK) return null;

            return dialog.SelectedPath;
        }

        /// <summary>
        /// Shared state between RestoreAngajator and SetAngajator. SetAngajator reads source and
        /// guidfolder when it runs, so they must still hold the values set for the employer it
        /// restores.
        /// </summary>
        private string destination = string.Empty;
        private string source = string.Empty;
        private string guidfolder = string.Empty;

        private void SetAngajator()
        {
            string angajatorSource = System.IO.Path.Combine(source, guidfolder);
            string angajatorDestination = System.IO.Path.Combine(destination, guidfolder);
            try
            {

                //Copiaza fisierele pentru angajator, suprascriind fisierele existente
                FileSystem.CopyDirectory(angajatorSource, angajatorDestination, true);
                // A false result from ImportaAngajator counts as an error, the same as an
                // exception, but shows no message here.
                if (Settings.ImportaAngajator(guidfolder, Application, WindowManager))
                {
                    atleastonedbrestored = true;
                }
                else
                {
                    existaerori = true;
                }
            }
            catch (Exception e)
            {
                existaerori = true;
                WindowManager.ShowMessageBox("Eroare la restaurare baza de date... Angajatorul cu directorul sursa " + angajatorSource + " nu a fost restaurat cu succes. " + 
                                            "\n\n\n" + e.Message);
                Application.LogError(e);
            }
        }

        private void ChooseAngajatorIfNotExistent()
        {
            bool existaAngajator;
            // The session is closed before SchimbaAngajator runs, so that step does not run inside
            // it.
            using (ISession session = NhConfiguration.OpenSession())
            {
                existaAngajator = UIUtils.ExistaAngajator(session);
            }
            if (!existaAngajator)
            {
                // Suntem intr-o situaţie în care se restaurează ca urmare a erorii (NHibernate.ObjectNotFoundException) la incarcarea angajatorului.
                // In aceasta situatie fisierul settings.xml returneaza un angajator curent inexistent. 
                // Dar fiind in situatia in care nu exista angajator, nu e nevoie sa il salvam in settings.xml. Cand angajatorul va fi modificat din aplicatie ... se va salva.
                InformatiiAngajator.SchimbaAngajator();
            }
        }
    }
}
