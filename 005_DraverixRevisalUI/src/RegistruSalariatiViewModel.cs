using System.ComponentModel.Composition;
using Microsoft.Reporting.WinForms;
using Revisal.Entities;
using Draverix.Revisal.UI.Common;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Register of all employees of the current employer; no employee is selected, Entity stays null.
    /// </summary>
    [Export(typeof(IRegistruSalariatiViewModel))]
    internal class RegistruSalariatiViewModel : ReportScreen<Salariat>, IRegistruSalariatiViewModel
    {
        public RegistruSalariatiViewModel()
        {
            ReportPath = "RegistruSalariati.rdlc";
            DisplayName = "Registru salariati";
        }

        protected override void OnViewLoaded(object view)
        {
            // The names must match the dataset names in RegistruSalariati.rdlc.
            DataSources = new[]
            {
                new ReportDataSource { Name = "dsAngajator", Value = RegistruSalariati.InfoAngajator(Entity, Session) },
                new ReportDataSource { Name = "dsSalariati", Value = RegistruSalariati.InfoSalariat(Entity, Session) }
            };

            base.OnViewLoaded(view);
        }
    }
}
