/*
 * Tracks which employer the UI is working with. When the view loads, it subscribes to the event
 * aggregator. If employers exist but no folder is set, it shows a selection dialog; otherwise it
 * reloads the employer info from settings. Every reload replaces AngajatorInfo, refreshes bindings
 * and raises SchimbareAngajator. Choosing Inregistreaza in the dialog publishes a blank
 * AngajatorInfo instead of selecting anyone, and all imported services must be set before the view
 * loads.
 */
using Caliburn.Core.InversionOfControl;
using Caliburn.PresentationFramework.ApplicationModel;
using System;
using System.ComponentModel.Composition;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IAngajatorCurentViewModel))]
    public class AngajatorCurentViewModel : Caliburn.PresentationFramework.Screens.Screen, IAngajatorCurentViewModel
    {
        [Import]
        public global::Revisal.Entities.IApplication Application { get; set; }
        [Import]
        public IServiceLocator ServiceLocator { get; set; }
        [Import]
        public ISettings Settings { get; set; }
        [Import]
        public IWindowManager WindowManager { get; set; }
        [Import]
        public IEventAggregator EventAggregator { get; set; }

        public AngajatorInfo AngajatorInfo { get; set; }
        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check even when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler SchimbareAngajator = (a, e) => { };

        public bool IsEmpty()
        {
            // True before any load, or when the loaded info's Nume fails the IsNullOrEmpty check.
            return AngajatorInfo == null || AngajatorInfo.Nume.IsNullOrEmpty();
        }
        public void RefreshInfo()
        {
            var info = Settings.GetAngajatorInfo();
            if (info == null)
            {
                // A blank object replaces null, so bindings and IsEmpty never see a null
                // AngajatorInfo after a refresh.
                AngajatorInfo = new AngajatorInfo();
            }
            else
            {
                AngajatorInfo = info;
            }
            // Bindings are refreshed before SchimbareAngajator fires, so listeners reading this
            // screen see the new values.
            Refresh();
            SchimbareAngajator(this, EventArgs.Empty);
        }
        public void OnViewLoaded()
        {
            OnViewLoaded(null);
        }
        protected override void OnViewLoaded(object view)
        {
            // The subscription comes before the employer check so that Handle can receive
            // AngajatorCurentChanged messages.
            EventAggregator.Subscribe(this);
            base.OnViewLoaded(view);
            VerificaAngajatorCurent();
        }
        void VerificaAngajatorCurent()
        {
            var angajatori = Settings.Angajatori;
            // With no employers configured, nothing is shown or reloaded, and AngajatorInfo keeps
            // its previous value (null on first load).
            if (angajatori == null || angajatori.Count == 0)
            {
                return;
            }
            if (Settings.Folder.IsNullOrEmpty())
            {
                AlegeAngajator(angajatori);
            }
            else
            {
                RefreshInfo();
            }
        }
        void AlegeAngajator(Angajatori angajatori)
        {
            var model = ServiceLocator.GetInstance<IAlegeAngajatorViewModel>();
            model.Items = angajatori;
            WindowManager.ShowDialog(model);
            if (model.Inregistreaza)
            {
                AngajatorAdaugare();
                return;
            }
            if (model.SelectedItem == null)
            {
                RefreshInfo();
                return;
            }
            // The folder is stored, then initialised, and only then is the info re-read.
            Settings.Folder = model.SelectedItem.Folder;
            Settings.InitializeazaAngajator(model.SelectedItem.Folder);
            RefreshInfo();
        }
        void AngajatorAdaugare()
        {
            EventAggregator.Publish(new AngajatorInfo());
        }
        public void SchimbaAngajator()
        {
            var angajatori = Settings.Angajatori;
            AlegeAngajator(angajatori);
        }
        public void Handle(AngajatorCurentChanged infoChanged)
        {
            RefreshInfo();
        }
    }
}
