/*
 * Builds the per-employee report from RaportSalariat.rdlc. When the view loads it gathers six
 * named data sets: contracts, employee summary, seniority intervals, bonuses, suspensions and
 * secondments. It then hands them to the base report screen.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.Reporting.WinForms;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;
using Draverix.Revisal.UI.Rapoarte;
using Draverix.Revisal.UI.Resurse;

namespace Draverix.Revisal.UI
{
	[Export(typeof(IRaportSalariatViewModel))]
	internal class RaportSalariatViewModel : ReportScreen<Salariat>, IRaportSalariatViewModel
	{
		[Import]
		private IApplication Application { get; set; }

		public RaportSalariatViewModel()
			: base()
		{
			ReportPath = "RaportSalariat.rdlc";
			DisplayName = "Raport per salariat";
		}

		protected override void OnViewLoaded(object view)
		{
			// One Intervale per contract of the employee. This array feeds both the suspension and
			// the secondment data sets.
			var intervaleContract = Entity.Contracte.Select(c => new Intervale(c, Session)).ToArray();

		    // Starts empty so that the dsVechime data set still exists if the seniority
		    // calculation fails.
		    List<RaportVechime> intervaleVechime = new List<RaportVechime>();
            try
            {
                intervaleVechime = RaportSalariat.GetIntervaleVechimi(Entity, Session);
            }
            catch (System.IndexOutOfRangeException ex)
            {
                // Only IndexOutOfRangeException is caught. The error is logged and shown to the
                // user, and the report is still rendered with no seniority rows.
                Application.LogError(ex);
                Application.LogWithMessageBox(
                    "Intervalele de vechime nu se pot calcula pentru salariatul: " + Entity.ToString());
            }

			// The Name values have to match the data set names in the report definition.
			// DataSources must be set before base.OnViewLoaded runs.
			DataSources = new[] 
			{
				new ReportDataSource { Name = "dsContract", Value = ContractePerSalariat.GetContracte(Entity, Session) },
				new ReportDataSource { Name = "dsSalariat", Value = RaportSalariatSumar.GetSalariat(Entity, Session) },
                new ReportDataSource { Name = "dsVechime", Value = intervaleVechime },
				new ReportDataSource { Name = "dsSporuri", Value = RaportSalariat.GetSporuri(Entity, Session) },
				new ReportDataSource { Name = "dsSuspendare", Value = RaportSalariat.GetSuspendari(intervaleContract, Session) },
				new ReportDataSource { Name = "dsDetasare", Value = RaportSalariat.GetDetasari(intervaleContract, Session) }
			};

			base.OnViewLoaded(view);
		}
	}
}
