/*
 * WPF user control hosting a WinForms local report viewer, exposing its report path and data
 * sources. Setting DataSources replaces all of the viewer's sources and re-renders the report at
 * once.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Controls;
using Microsoft.Reporting.WinForms;

namespace Draverix.Revisal.UI.Common
{
    /// <summary>
    /// Interaction logic for ReportViewer.xaml
    /// </summary>
    public partial class ReportViewer : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Forwards straight to the hosted viewer's local report; no copy is kept here.
        /// </summary>
        public string ReportPath
        {
            get { return viewerInstance.LocalReport.ReportPath; }
            set { viewerInstance.LocalReport.ReportPath = value; }
        }

        private IEnumerable<ReportDataSource> dataSources = null;

        public IEnumerable<ReportDataSource> DataSources
        {
            get { return dataSources; }
            set 
            { 
                // The value is enumerated immediately, so it must not be null; a lazily built
                // sequence is evaluated at this point.
                dataSources = value;
                viewerInstance.LocalReport.DataSources.Clear();

                foreach (ReportDataSource datasource in dataSources)
                    viewerInstance.LocalReport.DataSources.Add(datasource);
                
                viewerInstance.RefreshReport();
            }
        }

        public ReportViewer()
        {
            InitializeComponent();

            // Called after InitializeComponent because it works on viewerInstance, which must
            // already exist.
            PrepareReport();
        }

        BindingSource ProductBindingSource;
        System.ComponentModel.IContainer mform_components;

        private void PrepareReport()
        {
            this.mform_components = new System.ComponentModel.Container();
            // The binding source is created with the container, which then holds it as one of its
            // components.
            this.ProductBindingSource = new System.Windows.Forms.BindingSource(this.mform_components);

            ((System.ComponentModel.ISupportInitialize)(this.ProductBindingSource)).BeginInit();
            this.viewerInstance.Location = new System.Drawing.Point(0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ProductBindingSource)).EndInit();
        }
    }
}
