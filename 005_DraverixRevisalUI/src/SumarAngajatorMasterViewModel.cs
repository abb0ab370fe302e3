/*
 * Employer summary that rebuilds its child views each time it is activated or given data. It shows
 * either the legal-person or the natural-person detail view, depending on the runtime type of
 * Entity.Detalii. The general employer information view is added after it.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
	[Export(typeof(ISumarAngajatorMasterViewModel))]
	public class SumarAngajatorMasterViewModel : MasterEntityScreen<Angajator>, ISumarAngajatorMasterViewModel
	{
		[Import]
		public ISumarInformatiiAngajatorViewModel SumarInformatiiAngajatorView { get; set; }
		[Import]
		public ISumarInformatiiNivelSocietateViewModel SumarInformatiiNivelSocietateView { get; set; }
		[Import]
		public ISumarInformatiiPersoanaFizicaViewModel SumarInformatiiPersoanaFizicaView { get; set; }
		public bool IsIstoric { get; set; }

		public SumarAngajatorMasterViewModel()
		{
			DisplayName = "Sumar";
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
		}

		protected override void OnActivate()
		{
			SetView();
			base.OnActivate();
		}
		
		protected override void OnSetData()
		{
			SetView();
		}

		public void SetView()
		{
			// Clearing first keeps repeated calls from OnActivate and OnSetData from adding the
			// same views twice.
			ViewHolder.Items.Clear();
			var detaliiPj = Entity.Detalii as DetaliiAngajatorPersoanaJuridica;
			if (detaliiPj != null) // inseamna ca persoana juridica
			{
				SumarInformatiiNivelSocietateView.Entity = detaliiPj;
				ViewHolder.Add(SumarInformatiiNivelSocietateView);
				SumarInformatiiNivelSocietateView.Refresh();
			}
			else
			{
				// Any Detalii that is not legal-person details is cast to natural-person details.
				// A different type throws InvalidCastException.
				SumarInformatiiPersoanaFizicaView.Entity = (DetaliiAngajatorPersoanaFizica)Entity.Detalii;
				ViewHolder.Add(SumarInformatiiPersoanaFizicaView);
				SumarInformatiiPersoanaFizicaView.Refresh();
			}

			// The history flag is passed down before the view is added and refreshed.
			SumarInformatiiAngajatorView.IsIstoric = IsIstoric;
			ViewHolder.Add(SumarInformatiiAngajatorView);
			SumarInformatiiAngajatorView.Refresh();
		}
	}
}
