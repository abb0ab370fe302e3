namespace Draverix.Revisal.UI.Common.Wizard.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WizardView.xaml
    /// </summary>
    public partial class WizardView : UserControl
    {

        #region Initialize
        /// <summary>
        /// Initializes a new instance of the <see cref="WizardView"/> class.
        /// </summary>
        public WizardView()
        {
            this.InitializeComponent();
        }
        #endregion

    }
}
