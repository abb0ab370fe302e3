/*
 * Read-only summary of an employee. OnActivate calls Refresh each time the tab is shown, so the
 * computed properties are read again against the current entity.
 */
using System.ComponentModel.Composition;
using Draverix.Revisal.UI.Common;
using Revisal.Entities;
using Caliburn.PresentationFramework.ApplicationModel;

namespace Draverix.Revisal.UI
{
	[Export(typeof(ISalariatSumarViewModel))]
	public class SalariatSumarViewModel : EntityScreen<Salariat>, ISalariatSumarViewModel
	{
		public SalariatSumarViewModel()
			: base()
		{
			DisplayName = "Sumar";
		}

		protected override void OnActivate()
		{
			base.OnActivate();
			Refresh();
		}

		public bool IsIstoric { get; set; }

		public bool NonUEVizibil
		{
			get
			{
				return Entity.TrebuieDetaliiSalariatStrain();
			}
		}

		/// <summary>
		/// True only when the employee needs foreign-employee details, those details exist, the
		/// type allows an end date and an end date is filled in.
		/// </summary>
		public bool TrebuieDataSfarsitAutorizatie
		{
			get
			{
				return (Entity.TrebuieDetaliiSalariatStrain() && Entity.DetaliiSalariatStrain != null && Entity.DetaliiSalariatStrain.SePoateCompletaDataSfarsitAutorizatie() && Entity.DetaliiSalariatStrain.DataSfarsitAutorizatie.HasValue);
			}
		}

		/// <summary>
		/// Same conditions as the end-date flag, applied to the start date.
		/// </summary>
		public bool TrebuieDataInceputAutorizatie
		{
			get
			{
				return (Entity.TrebuieDetaliiSalariatStrain() && Entity.DetaliiSalariatStrain != null && Entity.DetaliiSalariatStrain.TrebuieDataInceputAutorizatie() && Entity.DetaliiSalariatStrain.DataInceputAutorizatie.HasValue);
			}
		}

		public string CetatenieNationalitate
		{
			get
			{
				return Entity.GetCetatenieNationalitate();
			}
		}
	}
}
