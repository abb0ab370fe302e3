/*
 * Drives the wizard that creates or edits the employer (Angajator). On initialization it hooks the
 * person-type event, adds the general-info, company-level and summary pages, and then either
 * resolves an entity through SetEntity or, when the caller already supplied one, attaches its
 * details through SetDetalii. When the details are for a physical person, the company-level page
 * is swapped for the physical-person page and the summary is re-added after it. Saving stamps
 * TipActualizare on the entity; after the save the employer is stored in Settings and
 * AngajatorCurentChanged is published.
 */
namespace Draverix.Revisal.UI
{
	using System.Linq;
	using Caliburn.ShellFramework;
	using NHibernate.Linq;
	using global::Revisal.Entities;
	using Draverix.Revisal.UI.Common;
	using Draverix.Revisal.UI.Common.Wizard.Views;
	using Caliburn.PresentationFramework.Views;
	using System;
	using System.ComponentModel.Composition;
	using uNhAddIns.Entities;

	[Export]
	[View(typeof(WizardView))]
	public class AdaugaAngajator: WizardViewModel<Angajator>
	{
		[Import]
		public IInformatiiAngajatorViewModel AngajatorViewModel { get; set; }

		[Import]
		public IInformatiiNivelSocietateViewModel InformatiiNivel  { get; set; }

		[Import]
		public IInformatiiPersoanaFizicaViewModel InformatiiPersoanaFizica { get; set; }

		[Import]
		public ISumarAngajatorMasterViewModel SumarAngajatorMasterView { get; set; }

        [Import]
        public ISettings Settings { get; set; }

		public bool Inregistrare { get; set; }

		public TipActualizare TipActualizare { get; set; }

		protected override void OnInitialize()
		{
			this.AngajatorViewModel.TipPersoanaChanged += OnTipPersoanaChanged;
			AngajatorViewModel.IsPreluare = IsPreluare;
			AddItems(AngajatorViewModel, this.InformatiiNivel, SumarAngajatorMasterView);
			// A null Entity means nothing was preassigned, so one is resolved here; a preassigned
			// entity keeps its own details and only its page is chosen.
			if (Entity == null)
				SetEntity();
			else
				SetDetalii();
			base.OnInitialize();
		}

		private void SetEntity()
		{
			Angajator parentEntity;

			// An empty Settings.Folder forces registration of a new employer, whatever
			// Inregistrare the caller set.
			if (Utils.IsNullOrEmpty(Settings.Folder))
			{
				Inregistrare = true;
				parentEntity = null;
			}
			else
			{
				// SingleOrDefault expects at most one Angajator in the store and throws if there
				// are more.
				parentEntity = this.Session.Query<Angajator>().SingleOrDefault();
				if (parentEntity == null)
				{
					// The warning is skipped when the caller asked for registration. Either way
					// Inregistrare ends false, so a fresh Angajator from NhConfiguration.Get is
					// edited instead of registering one.
					if (!Inregistrare)
						this.WindowManager.ShowMessageBox("Nu este setat nici un angajator curent");
					Inregistrare = false;
					parentEntity = NhConfiguration.Get<Angajator>();
				}
			}

			if (Inregistrare)
			{
				Entity = Settings.InregistreazaAngajator();
				EventAggregator.Publish(new AngajatorCurentChanged());
			}
			else
				Entity = parentEntity;

            // A not-yet-persisted employer starts as a legal person, which matches the
            // company-level page added in OnInitialize.
            if (!Entity.Exists)
                Entity.Detalii = NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>();

			SetDetalii();
		}

		public override void OnSaving(bool existingEntity)
		{
			// Copies the wizard's TipActualizare onto the entity just before it is saved.
			Entity.TipActualizare = this.TipActualizare;
		}

		private void SetDetalii()
		{
			var detalii = Entity.Detalii as DetaliiAngajatorPersoanaJuridica;
			if (detalii != null)
			{
				((IEntityScreen<DetaliiAngajatorPersoanaJuridica>)InformatiiNivel).Entity = (detalii);
				InformatiiNivel.IsPreluare = IsPreluare;
			}
			else
			{
				((IEntityScreen<DetaliiAngajatorPersoanaFizica>)InformatiiPersoanaFizica).Entity = (DetaliiAngajatorPersoanaFizica)Entity.Detalii;
				// Removing the summary and adding it back after the physical-person page keeps the
				// summary as the last step.
				this.RemoveItem(this.InformatiiNivel);
				this.RemoveItem(SumarAngajatorMasterView);
				AddItems(InformatiiPersoanaFizica, SumarAngajatorMasterView);
				InformatiiPersoanaFizica.IsPreluare = IsPreluare;
			}
		}

		void OnTipPersoanaChanged(object sender, EventArgs e)
		{
			if (AngajatorViewModel.SelectedTipPersoana== TipPersoana.Fizica)
			{
				// The name is read before Detalii is replaced, because the new details object
				// starts blank. For example, a name typed under the legal-person type carries over
				// after switching to physical person.
				string numeAngajator = Entity.Detalii.Nume;
				((IEntityScreen<DetaliiAngajatorPersoanaFizica>)InformatiiPersoanaFizica).Entity = (NhConfiguration.Get<DetaliiAngajatorPersoanaFizica>());
				this.RemoveItem(InformatiiNivel);
				this.RemoveItem(SumarAngajatorMasterView);
				AddItems(InformatiiPersoanaFizica, SumarAngajatorMasterView);
				Entity.Detalii = ((IEntityScreen<DetaliiAngajatorPersoanaFizica>)InformatiiPersoanaFizica).Entity;
				Entity.Detalii.Nume = numeAngajator;
                InformatiiPersoanaFizica.IsPreluare = IsPreluare;
				InformatiiPersoanaFizica.SetDefaults();
			}
			else
			{
				string numeAngajator = Entity.Detalii.Nume;
				((IEntityScreen<DetaliiAngajatorPersoanaJuridica>)InformatiiNivel).Entity = (NhConfiguration.Get<DetaliiAngajatorPersoanaJuridica>());
				this.RemoveItem(InformatiiPersoanaFizica);
				this.RemoveItem(SumarAngajatorMasterView);
				AddItems(InformatiiNivel, SumarAngajatorMasterView);
				Entity.Detalii = ((IEntityScreen<DetaliiAngajatorPersoanaJuridica>)InformatiiNivel).Entity;
				Entity.Detalii.Nume = numeAngajator;
                InformatiiNivel.IsPreluare = IsPreluare;
				InformatiiNivel.SetDefaults();
			}
			
		}

        /// <summary>
        /// Moving on from the physical-person page stops when AllowCnpInvalid returns false. Every
        /// other page goes straight to the base check.
        /// </summary>
        protected override void OnMovingNext(ref bool cancel)
        {
            if(ActiveItem == InformatiiPersoanaFizica)
                if (!InformatiiPersoanaFizica.AllowCnpInvalid())
                {
                    cancel = true;
                    return;
                }
            base.OnMovingNext(ref cancel);
        }
		public override void Finish()
		{
			base.Finish();
		}

        public override void OnSaved(bool existingEntity)
        {
            // Settings is updated with the saved employer first, and only then is
            // AngajatorCurentChanged published.
            Settings.AddOrUpdate(Entity);
            EventAggregator.Publish(new AngajatorCurentChanged());
            base.OnSaved(existingEntity);
        }
	}
}
