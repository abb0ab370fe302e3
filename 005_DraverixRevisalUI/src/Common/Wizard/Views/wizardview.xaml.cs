using System.Windows.Controls;

namespace Draverix.Revisal.UI.Common.Wizard.Views
{
    /// <summary>
    /// Interaction logic for WizardView.xaml
    /// </summary>
    public partial class WizardView : UserControl
    {
        /// <summary>
        /// Adding parameters would stop the framework from creating this view by type.
        /// </summary>
        public WizardView()
        {
            InitializeComponent();
        }
    }
}
