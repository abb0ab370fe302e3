using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for DomeniuActivitateView.xaml
    /// </summary>
    public partial class DomeniuActivitateView : UserControl
    {
        public DomeniuActivitateView()
        {
            InitializeComponent();
        }
    }
}
