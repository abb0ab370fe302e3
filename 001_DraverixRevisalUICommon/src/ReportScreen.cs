/*
 * Entity screen that, when its view loads, finds a ReportViewer named report and points it at a
 * report file under Rapoarte\Design beside the executable, together with the screen's data
 * sources.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using System.Windows;
using System.Windows.Controls;
using Revisal.Entities;
using uNhAddIns.Entities;
using System.IO;

namespace Draverix.Revisal.UI.Common
{
	public class ReportScreen<TEntity> : EntityScreen<TEntity>
		where TEntity : Entity
	{
		public IEnumerable<ReportDataSource> DataSources { get; set; }

		public string ReportPath { get; set; }

		protected override void OnViewLoaded(object view)
		{
			ContentControl control = view as ContentControl;

			// If the view is not a ContentControl or has no report viewer, the method returns
			// before the base OnViewLoaded, so the base behavior is skipped as well.
			if (control == null)
				return;

			ReportViewer report = control.FindName("report") as ReportViewer;

			if (report == null)
				return;

			string exePath = AppDomain.CurrentDomain.BaseDirectory;
			string relativePath = Path.Combine(Path.Combine(exePath, @"Rapoarte\Design"), this.ReportPath);
			//maps report viewer path and datasource
			report.ReportPath = relativePath;
			report.DataSources = this.DataSources;
			base.OnViewLoaded(view);
		}

		protected override void OnDeactivate(bool close)
		{
			// With no entity set, deactivation returns without calling the base.
			if (this.Entity == null)
				return;

			base.OnDeactivate(close);
		}
	}
}
