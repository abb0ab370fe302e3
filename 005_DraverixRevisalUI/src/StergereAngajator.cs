/*
 * Deletes the current employer after the user types its identifier. It loads the employer in a
 * short session, rejects a missing employer or a value that does not match Identificator, and
 * removes the employer through Settings. It then refreshes the shared current-employer view; after
 * a successful removal it clears Settings.Folder and asks that view to choose another employer.
 * Each outcome is reported to the user by message box.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.ShellFramework;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IStergereAngajator))]
    public class StergereAngajator : IStergereAngajator
    {
        private global::Revisal.Entities.Angajator angajatorCurent;

        [Import]
        ISettings Settings { get; set; }

        [Import]
        public IWindowManager WindowManager { get; set; }

        /// <summary>
        /// The Shared policy gets the same instance as the rest of the shell, so RefreshInfo and
        /// SchimbaAngajator act on the visible view.
        /// </summary>
        [Import(RequiredCreationPolicy = CreationPolicy.Shared)]
        public IAngajatorCurentViewModel InformatiiAngajator { get; set; }

        public bool Remove(string cui)
        {
            var deletedOk = false;
            if (!AreAngajatorCurent())
            {
                WindowManager.ShowMessageBox("Nu exista nici un angajator curent");
                return false;
            }

            // Plain string comparison, so the value must match exactly, including case and
            // whitespace.
            if (angajatorCurent.Identificator() != cui)
            {
                WindowManager.ShowMessageBox("CUI eronat. Va rugam introduceti inca o data");
                return false;
            }

            deletedOk = DeleteAngajator();
            if (deletedOk)
            {
                WindowManager.ShowMessageBox("Angajator sters cu succes.");
                // The folder is cleared before SchimbaAngajator runs, so the deleted employer is
                // no longer selected when a new one is chosen.
                Settings.Folder = string.Empty;
                AlegeAngajator();
            }
            else
            {
                WindowManager.ShowMessageBox("Stergerea angajatorului curent a esuat.", "Eroare");
            }
            return deletedOk;
        }

        private bool AreAngajatorCurent()
        {
            // The session is disposed right after the lookup, so angajatorCurent is used
            // afterwards outside any session.
            using (var session = global::Revisal.Entities.NhConfiguration.OpenSession())
            {
                angajatorCurent = UIUtils.AngajatorOrNull(session);
            }

            if (angajatorCurent == null)
                return false;

            return true;
        }

        private bool DeleteAngajator()
        {
            var deleteSucceded = Settings.Remove(angajatorCurent);
            // The view is refreshed whether or not the removal succeeded.
            InformatiiAngajator.RefreshInfo();
            return deleteSucceded;
        }

        private void AlegeAngajator()
        {
            InformatiiAngajator.SchimbaAngajator();
        }
    }
}
