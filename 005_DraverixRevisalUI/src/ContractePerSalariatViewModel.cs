/*
 * Report screen for the contracts of one employee. The selected Salariat is Entity, and when the
 * view loads its contract rows are read in the screen's Session and given to the report as its
 * only data source.
 */
using System.ComponentModel.Composition;
using Microsoft.Reporting.WinForms;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    [Export(typeof(IContractePerSalariatViewModel))]
    internal class ContractePerSalariatViewModel : ReportScreen<Salariat>, IContractePerSalariatViewModel
    {
        public ContractePerSalariatViewModel()
        {
            ReportPath = "ContractePerSalariat.rdlc";
            DisplayName = "Contracte per salariat";
        }

        protected override void OnViewLoaded(object view)
        {
            // The name must match the dataset name in ContractePerSalariat.rdlc.
            DataSources = new[]
            {
                new ReportDataSource { Name = "dsContract", Value = ContractePerSalariat.GetContracte(Entity, Session) }
            };

            base.OnViewLoaded(view);
        }
    }
}
