/*
 * Code-behind that only calls InitializeComponent for ContractDataConsemnareView.xaml.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractDataConsemnareView.xaml
    /// </summary>
    public partial class ContractDataConsemnareView : UserControl
    {
        public ContractDataConsemnareView()
        {
            InitializeComponent();
        }
    }
}
