using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SporuriListView.xaml
    /// </summary>
    public partial class SporuriListView : UserControl
    {
        public SporuriListView()
        {
            InitializeComponent();
        }
    }
}
