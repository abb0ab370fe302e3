using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for SalariatiListView.xaml
    /// </summary>
    public partial class SalariatiListView : UserControl
    {
        public SalariatiListView()
        {
            InitializeComponent();
        }
    }
}
