using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractReactivareView.xaml
    /// </summary>
    public partial class ContractReactivareView : UserControl
    {
        public ContractReactivareView()
        {
            InitializeComponent();
        }
    }
}
