using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractIstoricView.xaml
    /// </summary>
    public partial class ContractIstoricListView : UserControl
    {
        public ContractIstoricListView()
        {
            InitializeComponent();
        }

    }
}
