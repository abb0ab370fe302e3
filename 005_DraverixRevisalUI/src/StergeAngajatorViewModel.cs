/*
 * Screen that deletes an employer identified by Cui through the imported IStergereAngajator
 * service.
 */
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.Screens;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IStergeAngajatorViewModel))]
    public class StergeAngajatorViewModel : Screen, IStergeAngajatorViewModel
    {
        [Import]
        private IStergereAngajator StergeAngajator { get; set; }

        public string Cui { get; set; }

        public StergeAngajatorViewModel()
        {
            DisplayName = "Stergere angajator";
        }

        public void StergereAngajator()
        {
            // The screen closes only when Remove returns true. Otherwise it stays open with the
            // same Cui.
            if (StergeAngajator.Remove(Cui))
            {
                TryClose();
            }
        }
    }
}
