/*
 * Edits an employee's general data. It drives the county and locality cascade for a home address
 * in Romania, and it drives the extra authorization fields for foreign employees. A change of home
 * country clears the locality and rebuilds the county list. A change of authorization type updates
 * the type, recomputes which date fields are visible and clears both dates. The string indexer
 * returns the messages for a missing locality and for missing authorization dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
	[Export(typeof(ISalariatGeneralViewModel))]
	public class SalariatGeneralViewModel : EntityScreen<Salariat>, ISalariatGeneralViewModel
	{

		/// <summary>
		/// Display strings of TipAutorizatie sorted alphabetically, filled in SetDefaults.
		/// </summary>
		public IEnumerable<string> TipAutorizatii { get; set; }

		public IEnumerable<Nationalitate> TariDomiciliu { get; set; }

		public SalariatGeneralViewModel()
		{
			DisplayName = "Date generale";
		}

		public Localitate Localitate
		{
			get
			{
				return Entity.Localitate;
			}
			set 
			{
				Entity.Localitate = value;
				NotifyOfPropertyChange(() => Localitate);
			}
		}

		public DateTime? DataInceputAutorizatie
		{
			get
			{
				// The getter returns null when there are no foreign-employee details, but the
				// setter needs DetaliiSalariatStrain to exist.
				return (Entity.DetaliiSalariatStrain == null) ? null : Entity.DetaliiSalariatStrain.DataInceputAutorizatie;
			}
			set
			{
				Entity.DetaliiSalariatStrain.DataInceputAutorizatie = value;
				NotifyOfPropertyChange(() => DataInceputAutorizatie);
			}
		}

		public DateTime? DataSfarsitAutorizatie
		{
			get
			{
				return (Entity.DetaliiSalariatStrain == null) ? null : Entity.DetaliiSalariatStrain.DataSfarsitAutorizatie;
			}
			set 
			{
				Entity.DetaliiSalariatStrain.DataSfarsitAutorizatie = value;
				NotifyOfPropertyChange(() => DataSfarsitAutorizatie);
			}
		}

		#region Judete & Localitati

		private IEnumerable<string> judete;
		public IEnumerable<string> Judete
		{
			get
			{
				return judete;
			}
			set
			{
				// This is a reference comparison, so assigning a newly built sequence always
				// raises a change notification.
				if (judete == value)
					return;

				judete = value;
				NotifyOfPropertyChange(() => Judete);
			}
		}

		private Judet? selectedJudete;
		public Judet? SelectedJudete
		{
			get
			{
				return selectedJudete;
			}
			set
			{
				// Changing the county clears the locality when it belongs to another county or
				// when no county is selected. It then reloads the localities for the new county.
				// Setting null leaves the previous Localitati list in place.
				if (selectedJudete == value)
					return;

				selectedJudete = value;
				NotifyOfPropertyChange(() => SelectedJudete);

				if (Entity.Localitate != null)
				{
					if (Entity.Localitate.Judet != selectedJudete || !selectedJudete.HasValue)
						Localitate = null;
				}

				if (selectedJudete.HasValue)
					Localitati = Utils.GetLocalitati(Session, selectedJudete.Value);
			}
		}

		private IEnumerable<Localitate> localitati;
		public IEnumerable<Localitate> Localitati
		{
			get
			{
				return localitati;
			}
			set
			{
				if (localitati == value)
					return;

				localitati = value;
				NotifyOfPropertyChange(() => Localitati);
			}
		}

		#endregion

		#region Detalii Salariat strain

		private bool isStartDateVisible;
		public bool IsStartDateVisible
		{
			get { return isStartDateVisible; }
			set
			{
				if (isStartDateVisible == value)
					return;
				isStartDateVisible = value;
				NotifyOfPropertyChange(() => IsStartDateVisible);
			}
		}

		private bool isEndDateVisible;
		public bool IsEndDateVisible
		{
			get { return isEndDateVisible; }
			set
			{
				if (isEndDateVisible == value)
					return;
				isEndDateVisible = value;
				NotifyOfPropertyChange(() => IsEndDateVisible);
			}
		}
		#endregion

		#region Initialize

		/// <summary>
		/// SetDefaults runs before the change handlers are registered. The TaraDomiciliu handler
		/// clears the locality, rebuilds the county list and notifies IsDomiciliuInRomania.
		/// </summary>
		protected override void OnInitialize()
		{
			SetDefaults();

			OnEntityChangedRefresh(e => e.Nationalitate);
			OnEntityChangedRefresh(e => e.TipActIdentitate);
			OnEntityChangedRefresh(e => e.Apatrid);
			OnEntityChanged(e => e.TaraDomiciliu, () => { Localitate = null; SetJudete(); NotifyOfPropertyChange(() => IsDomiciliuInRomania); });
			base.OnInitialize();
		}

		/// <summary>
		/// Romania as loaded from the session. TaraDomiciliu is compared with it to decide whether
		/// the address is Romanian.
		/// </summary>
		private Nationalitate romania;

		public void SetDefaults()
		{
			TariDomiciliu = Utils.GetNationalitati(Session);
			romania = Utils.GetRomania(Session);

			// A new employee starts with Romania as the home country. An existing employee keeps
			// the stored country.
			if (!Entity.Exists)
				Entity.TaraDomiciliu = romania;

			TipAutorizatii = StringEnum.GetStringValues<TipAutorizatie>().OrderBy(a => a);
		}

		#endregion

		/// <summary>
		/// The county list is rebuilt before the foreign-employee details. If the country field is
		/// disabled because the employee lives in Romania, the country is forced back to Romania.
		/// </summary>
		protected override void OnSetData()
		{
			SetJudete();
			SetDetaliiSalariatStrain();
			if (!IsEnabledTaraDomiciliu)
				Entity.TaraDomiciliu = romania;
		}

		private void SetDetaliiSalariatStrain()
		{
			// When details are required but missing, a new object is created and given the default
			// type AutorizatieDetSezDe12luni. That sets both visibility flags and clears both
			// dates. Existing details only have their flags recomputed. When details are not
			// required, they are removed.
			if (Entity.TrebuieDetaliiSalariatStrain())
			{
				if (Entity.DetaliiSalariatStrain == null)
				{
					Entity.DetaliiSalariatStrain = NhConfiguration.Get<DetaliiSalariatStrain>();
					SetDataInceputAutorizatie(TipAutorizatie.AutorizatieDetSezDe12luni);
					SetDataSfarsitAutorizatie(TipAutorizatie.AutorizatieDetSezDe12luni);
				}
				else
				{
				   IsStartDateVisible = Entity.DetaliiSalariatStrain
					   .TrebuieDataInceputAutorizatie();
				   IsEndDateVisible = Entity.DetaliiSalariatStrain
					   .SePoateCompletaDataSfarsitAutorizatie();
				}
				
			}
			else
				Entity.DetaliiSalariatStrain = null;
		}

		private void SetJudete()
		{
			Judet? judet;
			// In Romania the list comes from the non-nullable Judet and defaults to its first
			// county. Elsewhere it comes from Judet? and defaults to no county.
			if (IsDomiciliuInRomania)
			{
				Judete = StringEnum.GetStringValues<Judet>();
				judet = StringEnum.Parse<Judet>(Judete.First());
			}
			else
			{
				Judete = StringEnum.GetStringValues<Judet?>();
				judet = null;
			}

			// An existing employee with a locality keeps that locality's county instead of the
			// default.
			SelectedJudete = (Entity.Exists && Entity.Localitate != null) ? (Judet?)Entity.Localitate.Judet : judet;
		}


		/// <summary>
		/// The getter reports AutorizatieDetSezDe12luni when there are no details. The setter needs
		/// details to exist and ignores a value equal to the current type.
		/// </summary>
		public TipAutorizatie SelectedTipAutorizatii
		{
			get
			{
				return (Entity.DetaliiSalariatStrain == null) ? TipAutorizatie.AutorizatieDetSezDe12luni : Entity.DetaliiSalariatStrain.TipAutorizatie; 
			}
			set
			{
				if (value == Entity.DetaliiSalariatStrain.TipAutorizatie)
					return;

				SetDataInceputAutorizatie(value);
				SetDataSfarsitAutorizatie(value);
			}
		}

		/// <summary>
		/// Both setters write the type, so calling them in either order leaves the same state. Each
		/// one also clears its date.
		/// </summary>
		private void SetDataSfarsitAutorizatie(TipAutorizatie tipAutorizatie)
		{
			Entity.DetaliiSalariatStrain.TipAutorizatie = tipAutorizatie;
			IsEndDateVisible = Entity.DetaliiSalariatStrain
					.SePoateCompletaDataSfarsitAutorizatie();
			DataSfarsitAutorizatie = null;
		}

		private void SetDataInceputAutorizatie(TipAutorizatie tipAutorizatie)
		{
			Entity.DetaliiSalariatStrain.TipAutorizatie = tipAutorizatie;
			IsStartDateVisible = Entity.DetaliiSalariatStrain
						.TrebuieDataInceputAutorizatie();
			DataInceputAutorizatie = null;
		}

		public bool NonUEVizibil
		{
			get
			{
				return Entity.TrebuieDetaliiSalariatStrain();
			}
		}

		public bool IsEnabledTaraDomiciliu
		{
			get
			{
				return !Entity.LocuiesteInRomania();
			}
		}

		public bool IsDomiciliuInRomania
		{
			get
			{
				return Entity.TaraDomiciliu == romania;
			}
		}

		#region Validation

		/// <summary>
		/// Returns an error message for the named property or falls back to the base rules. For
		/// example, with type UE neither date is required. With no details, SelectedTipAutorizatii
		/// reports AutorizatieDetSezDe12luni, which is excluded from the end-date rule, so that
		/// rule returns no message.
		/// </summary>
		public override string this[string propertyName]
		{
			get
			{
				if (propertyName == "Localitate" && IsDomiciliuInRomania && Localitate == null)
					return "Localitatea este obligatorie";

				if (propertyName == "DataInceputAutorizatie" && SelectedTipAutorizatii !=
					TipAutorizatie.UE && Entity.DetaliiSalariatStrain != null &&
					Entity.DetaliiSalariatStrain.TrebuieDataInceputAutorizatie())
					if (DataInceputAutorizatie == null)
						return "Data inceput autorizatie este obligatorie";

				// The end date is required for every type except the four listed here.
				if (propertyName == "DataSfarsitAutorizatie" && SelectedTipAutorizatii !=
					TipAutorizatie.AutorizatieDetSezDe12luni && SelectedTipAutorizatii !=
					TipAutorizatie.UE && SelectedTipAutorizatii != TipAutorizatie.Alta && SelectedTipAutorizatii !=
					TipAutorizatie.BlueCard)
					if (DataSfarsitAutorizatie == null)
						return "Data sfarsit autorizatie este obligatorie";
				return base[propertyName];
			}
		}


		#endregion
	}
}
