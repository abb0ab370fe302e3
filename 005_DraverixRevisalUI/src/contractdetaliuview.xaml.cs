using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractDetaliuView.xaml
    /// </summary>
    public partial class ContractDetaliuView : UserControl
    {
        public ContractDetaliuView()
        {
            InitializeComponent();
        }
    }
}
