using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractCorView.xaml
    /// </summary>
    public partial class ContractCorView : UserControl
    {
        public ContractCorView()
        {
            InitializeComponent();
        }

    }
}
