/*
 * Summary screen for a natural-person employer's details, exported through MEF. Visibility of the
 * profession and activity-domain fields depends on the entity's FormaJuridicaPF value. The
 * activity-domain text is rebuilt in two places: whenever data is set, and whenever
 * DomeniuActivitateVizibil is read for PFA or II.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using System.Windows.Controls;
using Draverix.Revisal.UI.View;
using Telerik.Windows.Controls;
using Caliburn.PresentationFramework.ApplicationModel;

namespace Draverix.Revisal.UI
{
	[Export(typeof(ISumarInformatiiPersoanaFizicaViewModel))]
	public class SumarInformatiiPersoanaFizicaViewModel : EntityScreen<global::Revisal.Entities.DetaliiAngajatorPersoanaFizica>, ISumarInformatiiPersoanaFizicaViewModel
	{
		protected override void OnInitialize()
		{
			base.OnInitialize();           
		}
		
		
		public bool ProfesieVizibila
		{
			get
			{
				// Only a profession exercised under special laws shows the profession, as in the edit step.
				return Entity.FormaJuridicaPF == global::Revisal.Entities.FormaJuridicaPF.Intreprindere_individuala;
			}
		}

		public bool DomeniuActivitateVizibil
		{
			get
			{
				// Reading this getter has a side effect for PFA and II: it recomputes
				// DomeniuActivitateText and raises its change notification. Every other form
				// returns false and leaves the text unchanged.
				switch (Entity.FormaJuridicaPF)
				{
					case global::Revisal.Entities.FormaJuridicaPF.AsociatieFamilialaFaraPersonalitateJuridica:
						return false;
					case global::Revisal.Entities.FormaJuridicaPF.PFA:
					case global::Revisal.Entities.FormaJuridicaPF.II:
						GetDomeniuActivitateText();
						NotifyOfPropertyChange(() => DomeniuActivitateText);
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Only GetDomeniuActivitateText assigns this here, and change notifications come from its
		/// callers rather than from this setter.
		/// </summary>
		public string DomeniuActivitateText { get; set; }

		private void GetDomeniuActivitateText()
		{
		    DomeniuActivitateText = 
				((global::Revisal.Entities.DetaliiAngajator)Entity).GetDomeniuActivitateFullName();
		}

		/// <summary>
		/// Unlike the visibility getter, this recomputes the text for every legal form each time
		/// new data is set.
		/// </summary>
		protected override void OnSetData()
		{
			GetDomeniuActivitateText();
			NotifyOfPropertyChange(() => DomeniuActivitateText);
		}
	}
}
