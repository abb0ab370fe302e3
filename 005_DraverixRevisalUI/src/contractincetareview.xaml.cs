using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractIncetareView.xaml
    /// </summary>
    public partial class ContractIncetareView : UserControl
    {
        public ContractIncetareView()
        {
            InitializeComponent();
        }
    }
}
