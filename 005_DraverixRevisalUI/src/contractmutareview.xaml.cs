using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractMutareView.xaml
    /// </summary>
    public partial class ContractMutareView : UserControl
    {
        public ContractMutareView()
        {
            InitializeComponent();
        }
    }
}
