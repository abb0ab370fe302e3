/*
 * Hosts a WinForms report viewer inside a WPF user control. ReportPath reads and writes the
 * viewer's LocalReport path directly. Setting DataSources replaces every data source on the local
 * report and refreshes it. The constructor runs InitializeComponent before PrepareReport, because
 * PrepareReport sets the location of viewerInstance.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.ComponentModel;


namespace Draverix.Revisal.UI.Common
{
    /// <summary>
    /// Interaction logic for ReportViewer.xaml
    /// </summary>
    public partial class ReportViewer : System.Windows.Controls.UserControl
    {
        private IEnumerable<ReportDataSource> dataSources;

        private BindingSource ProductBindingSource;
        private IContainer mform_components;
        
        public string ReportPath
        {
            get { return viewerInstance.LocalReport.ReportPath; }
            set { viewerInstance.LocalReport.ReportPath = value; }
        }

        public IEnumerable<ReportDataSource> DataSources
        {
            get { return dataSources;}
            set
            {
                // The sequence is stored before it is enumerated, so a null value is kept and then
                // makes the foreach throw after the existing sources have already been cleared.
                dataSources = value;
                viewerInstance.LocalReport.DataSources.Clear();
                foreach (var reportDataSource in dataSources)
                {
                    viewerInstance.LocalReport.DataSources.Add(reportDataSource);
                }
                // The report redraws only once, after every source from the new sequence has been
                // added.
                viewerInstance.RefreshReport();
            }
        }

        public ReportViewer()
        {
            InitializeComponent();
            PrepareReport();
        }

        private void PrepareReport()
        {

            this.mform_components = new System.ComponentModel.Container();
            // Creating the BindingSource with the container ties its lifetime to mform_components,
            // so disposing the container disposes it.
            this.ProductBindingSource = new System.Windows.Forms.BindingSource(this.mform_components);
            ((System.ComponentModel.ISupportInitialize)(this.ProductBindingSource)).BeginInit();
            // viewerInstance
            this.viewerInstance.Location = new System.Drawing.Point(0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ProductBindingSource)).EndInit();

        }
    }
}
