using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractSumarView.xaml
    /// </summary>
    public partial class ContractSumarView : UserControl
    {
        public ContractSumarView()
        {
            InitializeComponent();
        }
    }
}
