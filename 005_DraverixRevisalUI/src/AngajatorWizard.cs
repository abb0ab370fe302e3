/*
 * Drives the wizard that creates or edits the employer record. It starts with the employer step, a
 * legal-entity details step and a summary step, and swaps in a natural-person step when the
 * details belong to a natural person. OnInitialize subscribes to the person-type change, adds the
 * default steps, and then either chooses an entity through SetEntity or aligns the steps with the
 * existing details through SetDetalii. Switching person type replaces the details object but keeps
 * its Nume. Saving a new employer is refused when the database already holds one, and after a save
 * Settings is updated and AngajatorCurentChanged is published.
 */
using System;
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Common.Wizard.Views;
using Revisal.Entities;
using Caliburn.PresentationFramework.Views;
using Caliburn.ShellFramework;
using uNhAddIns.Entities;

namespace Draverix.Revisal.UI
{
    [View(typeof(WizardView))]
    [Export]
    public class AngajatorWizard : WizardViewModel<Angajator>
    {
        [Import]
        public IInformatiiAngajatorViewModel AngajatorViewModel { get; set; }

        [Import]
        public IInformatiiNivelSocietateViewModel InformatiiNivel { get; set; }

        [Import]
        public IInformatiiPersoanaFizicaViewModel InformatiiPersoanaFizica { get; set; }

        [Import]
        public ISumarAngajatorMasterViewModel SumarAngajatorMasterView { get; set; }

        [Import]
        public ISettings Settings { get; set; }

        public bool Inregistrare
        {
            get;
            set;
        }

        /// <summary>
        /// The subscription and the default legal-entity steps come first, because SetEntity and
        /// SetDetalii may then remove and re-add steps; base initialization runs only after the
        /// step list is final.
        /// </summary>
        protected override void OnInitialize()
        {
            AngajatorViewModel.TipPersoanaChanged += OnTipPersoanaChanged;
            AddItems(AngajatorViewModel, InformatiiNivel, SumarAngajatorMasterView);

            if (Entity == null)
                SetEntity();
            else
                SetDetalii();

            base.OnInitialize();
        }

        /// <summary>
        /// With no folder in Settings the wizard goes into registration mode. Otherwise it loads
        /// the current employer from the session. When there is none, a fresh entity is used, and
        /// the message is shown only if Inregistrare was not already true.
        /// </summary>
        private void SetEntity()
        {
            Angajator angajator;
            if (Utils.IsNullOrEmpty(Settings.Folder))
            {
                Inregistrare = true;
                angajator = null;
            }
            else
            {
                angajator = UIUtils.AngajatorOrNull(Session);
                if (angajator == null)
                {
                    if (!Inregistrare) WindowManager.ShowMessageBox("Nu este setat nici un angajator curent");

                    // Registration is turned off here, so the fresh entity is used as it is and
                    // InregistreazaAngajator is not called.
                    Inregistrare = false;
                    angajator = NhConfiguration.Get<Angajator>();
                }
            }

            if (Inregistrare)
            {
                // In registration mode the entity comes from Settings.InregistreazaAngajator, and
                // other screens are told that the current employer changed.
                Entity = Settings.InregistreazaAngajator();
                EventAggregator.Publish(new AngajatorCurentChanged());
            }
            else
            {
                Entity = angajator;
            }

            // An entity that does not exist yet starts with legal-entity details, which matches
            // the default step list.
            if (!Entity.Exists)
            {
                Entity.Detalii = NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>();
            }

            SetDetalii();
        }

        public override void OnSaving(bool existingEntity)
        {
            // Only new entities are checked, so editing the single existing employer still saves.
            if (!existingEntity && UIUtils.ExistaAngajator(Session))
                throw new InvalidOperationException("Baza de date curenta contine deja un angajator.");
        }

        /// <summary>
        /// Legal-entity details are bound to the existing step. Any other details are cast to the
        /// natural-person type, and the steps are rebuilt so that the summary stays last.
        /// </summary>
        private void SetDetalii()
        {
            var pjuridica = Entity.Detalii as DetaliiAngajatorPersoanaJuridica;
            if (pjuridica != null)
                InformatiiNivel.Entity = pjuridica;
            else
            {
                InformatiiPersoanaFizica.Entity = (DetaliiAngajatorPersoanaFizica)Entity.Detalii;

                RemoveItem(InformatiiNivel);
                RemoveItem(SumarAngajatorMasterView);

                AddItems(InformatiiPersoanaFizica, SumarAngajatorMasterView);
            }
        }

        /// <summary>
        /// Both branches read Nume before Detalii is replaced, swap the middle step while re-adding
        /// the summary at the end, copy the name onto the new details, and only then apply that
        /// step's defaults.
        /// </summary>
        private void OnTipPersoanaChanged(object sender, EventArgs e)
        {
            if (AngajatorViewModel.SelectedTipPersoana == TipPersoana.Fizica)
            {
                var nume = Entity.Detalii.Nume;
                InformatiiPersoanaFizica.Entity = NhConfiguration.Get<DetaliiAngajatorPersoanaFizica>();

                RemoveItem(InformatiiNivel);
                RemoveItem(SumarAngajatorMasterView);

                AddItems(InformatiiPersoanaFizica, SumarAngajatorMasterView);

                Entity.Detalii = InformatiiPersoanaFizica.Entity;
                Entity.Detalii.Nume = nume;

                InformatiiPersoanaFizica.SetDefaults();
            }
            else
            {
                var nume = Entity.Detalii.Nume;
                InformatiiNivel.Entity = NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>();

                RemoveItem(InformatiiPersoanaFizica);
                RemoveItem(SumarAngajatorMasterView);

                AddItems(InformatiiNivel, SumarAngajatorMasterView);

                Entity.Detalii = InformatiiNivel.Entity;
                Entity.Detalii.Nume = nume;

                InformatiiNivel.SetDefaults();
            }
        }

        protected override void OnMovingNext(ref bool cancel)
        {
            // Advancing from the natural-person step is cancelled when AllowCnpInvalid returns
            // false; every other step goes straight to the base handling.
            if (ActiveItem == InformatiiPersoanaFizica)
            {
                if (!InformatiiPersoanaFizica.AllowCnpInvalid())
                {
                    cancel = true;
                    return;
                }
            }
            
            base.OnMovingNext(ref cancel);
        }

        public override void OnSaved( bool existingEntity)
        {
            // Settings receives the saved entity before the change is published, so listeners read
            // the updated settings.
            Settings.AddOrUpdate(Entity);

            EventAggregator.Publish(new AngajatorCurentChanged());
            base.OnSaved(existingEntity);
        }
    }
}
