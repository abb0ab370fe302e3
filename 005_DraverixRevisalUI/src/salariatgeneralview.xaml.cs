using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SalariatGeneralView.xaml
    /// </summary>
    public partial class SalariatGeneralView : UserControl
    {
        public SalariatGeneralView()
        {
            InitializeComponent();
        }
    }
}
