/*
 * Exports the current employer's registry XML into a folder the user picks. The employer entry is
 * found by matching its folder to Settings.Folder, and the file name is built from that entry. The
 * folder dialog opens at the last export path when one is stored. On confirmation it records the
 * chosen folder, generates the report, and shows a success message whose text depends on
 * fromMutare.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Caliburn.PresentationFramework.ApplicationModel;
using Revisal.Entities;
using System.Linq;
using Caliburn.ShellFramework;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IExportRegistru))]
    public class ExportRegistru : IExportRegistru
    {
        private string msgDialog;
        private string msgOk;

        [Import]
        private ISettings settings { get; set; }

        [Import]
        public global::Caliburn.PresentationFramework.ApplicationModel.IWindowManager WindowManager { get; set; }

        public void Export(XmlReport report = null, bool withPdf = false, bool fromMutare = false)
        {
            var lastExportRegistru = settings.LastExportRegistruPath;
            
            // SingleOrDefault returns null when no entry matches and throws when more than one
            // entry shares the folder.
            var angInfo = settings.Angajatori.SingleOrDefault(a => a.Folder == settings.Folder);
            var fileName = AngajatorInfo.CreateFileName(angInfo, ".xml");

            // An empty file name stops the export with an error message before any dialog is
            // shown.
            if (fileName == string.Empty)
            {
                WindowManager.ShowMessageBox("Angajator inexistent. Selectati un angajator", "Eroare");
                return;
            }

            // The message fields are reset on each call, so the dialog and result texts always
            // match the current fromMutare value.
            SetMsgText(fromMutare);

            var fbd = new FolderBrowserDialog
                          {
                              Description = msgDialog,
                              ShowNewFolderButton = true
                          };

            // Only an exactly empty stored path falls back to the MyComputer root.
            if (lastExportRegistru != string.Empty)
            {
                fbd.SelectedPath = lastExportRegistru;
            }
            else
            {
                fbd.RootFolder = Environment.SpecialFolder.MyComputer;
            }

            // On cancel nothing is written and the stored path stays as it was.
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // The full target path is the chosen folder combined with the employer-based file
                // name.
                fileName = System.IO.Path.Combine(fbd.SelectedPath, fileName);
                settings.LastExportRegistruPath = fbd.SelectedPath;
                NhConfiguration.GenerateXmlReport(fileName, report, withPdf);
                WindowManager.ShowMessageBox(msgOk, "Operatiune realizata");
            }
        }

        private void SetMsgText(bool fromMutare)
        {
            if (fromMutare)
            {
                msgDialog = "Salvare fisier de mutare contracte: selectati locatia pentru salvare ...";
                msgOk = "Fisierul de mutare generat cu succes";
            }
            else
            {
                msgDialog = "Selectati locatia pentru salvare registru ...";
                msgOk = "Registru angajator generat cu succes";
            }
        }
    }
}
