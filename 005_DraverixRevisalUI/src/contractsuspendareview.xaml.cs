using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractSuspendareView.xaml
    /// </summary>
    public partial class ContractSuspendareView : UserControl
    {
        public ContractSuspendareView()
        {
            InitializeComponent();
        }
    }
}
