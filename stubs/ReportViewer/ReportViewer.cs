// Stand-in for Microsoft.ReportViewer.WinForms (Microsoft.Reporting.WinForms), written from the project's callers.
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
	public class ReportViewer : System.Windows.Forms.Control
	{
		public LocalReport LocalReport { get; } = new LocalReport();

		/// <summary>
		/// Empty here; the real control processes and renders the report.
		/// </summary>
		public void RefreshReport() { }
	}

	public sealed class LocalReport
	{
		public string ReportPath { get; set; }
		public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
	}

	public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

	public class ReportDataSource
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}
}
