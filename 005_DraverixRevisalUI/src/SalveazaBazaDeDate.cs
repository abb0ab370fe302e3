/*
 * Backs up every registered employer's data folder into a new time-stamped folder under a location
 * the user picks. It stops early when no employer exists or the dialog is cancelled. Each employer
 * folder is copied separately. A failure is logged with a message box, and the loop continues with
 * the next folder. A final message reports whether any copy failed.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;
using System.Windows.Forms;
using System.Windows;
using System.IO;
using Caliburn.ShellFramework;
using Caliburn.PresentationFramework;

namespace Draverix.Revisal.UI
{
    [Export(typeof (ISalveazaBazaDeDate))]
    public class SalveazaBazaDeDate : ISalveazaBazaDeDate
    {
        [Import]
        private ISettings settings { get; set; }
        [Import]
        private IApplication application { get; set; }
        [Import]
        public IWindowManager WindowManager { get; set; }

        public void Save()
        {
            if (settings.Angajatori.Count == 0)
            {
                WindowManager.ShowMessageBox("Nu este nici un angajator inregistrat.", "Eroare");
                return;
            }
            
            var saveLocationDialog = new FolderBrowserDialog
            {
                Description = "Salvare baza de date: selectati locatia pentru salvare ...",
                ShowNewFolderButton = true,
                RootFolder = Environment.SpecialFolder.MyComputer
            };

            if (saveLocationDialog.ShowDialog() != DialogResult.OK) return;


            // The time part uses underscores, because colons are not allowed in Windows folder
            // names.
            string folderName = "Revisal Backup " + DateTime.Now.ToString("MMMM dd yyyy HH_mm_ss");
            string parentDestination = Path.Combine(saveLocationDialog.SelectedPath, folderName);
            // The backup path is recorded before copying, so it is stored even when some copies
            // fail.
            settings.LastBackupPath = parentDestination;

            bool errors = false;
            foreach (string sourcefolderpath in settings.Angajatori.Select(a => Path.Combine(settings.RootFolder, a.Folder)))
            {
                // Keeps the text after the last backslash, so "root\A1" gives destination folder
                // "A1".
                var folder = sourcefolderpath.Substring(sourcefolderpath.LastIndexOf(@"\") + 1);
                var destination = Path.Combine(parentDestination, folder);

                try
                {
                    Directory.CreateDirectory(destination);
                    // The true argument overwrites files that already exist in the destination.
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(sourcefolderpath, destination, true);
                }
                catch (Exception ex)
                {
                    // A failed employer only sets the flag, so the remaining folders are still
                    // copied.
                    errors = true;
                    application.LogWithMessageBox("Eroare la salvare baza de date... Angajatorul cu directorul sursa " + sourcefolderpath + " nu a fost copiat cu succes. \n\n\n" + ex.Message);
                }

            }
            WindowManager.ShowMessageBox(errors ? "Baza de date salvata cu erori": "Baza de date salvata cu succes");
        }
    }
}
