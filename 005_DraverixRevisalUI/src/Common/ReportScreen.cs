/*
 * Shows a report for an entity by pointing a ReportViewer named "report" at a design file and data
 * sources once the view loads. Deactivation is skipped entirely while no entity is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Caliburn.PresentationFramework.ApplicationModel;
using NHibernate;
using Revisal.Entities;
using uNhAddIns.Entities;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Screens;
using System.Windows.Controls;
using Microsoft.Reporting.WinForms;

namespace Draverix.Revisal.UI.Common
{
    public class ReportScreen<TEntity> : EntityScreen<TEntity> where TEntity : Entity

    {
        public IEnumerable<ReportDataSource> DataSources { get; set; }
        public string ReportPath { get; set; }

        protected override void OnViewLoaded(object view)
        {
            var control = view as ContentControl;
            if (control == null)
                return;
            var report = control.FindName("report") as ReportViewer;
            
            if (report == null)
                return;
            // ReportPath is relative: "X.rdlc" resolves to the application base directory plus
            // "Rapoarte\Design\X.rdlc". ReportPath and DataSources must therefore be set before
            // the view loads.
            report.ReportPath = System.IO.Path.Combine(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rapoarte\\Design"), ReportPath);
                
            report.DataSources = DataSources;
            // Base loading runs only after a report control has been found and configured; views
            // without one return early and skip it.
            base.OnViewLoaded(view);
        }

        protected override void OnDeactivate(bool close)
        {
            if(Entity==null)
                return;
            base.OnDeactivate(close);
        }
    }
}
