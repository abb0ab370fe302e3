/*
 * Code-behind whose only work is building the controls declared in
 * ContractBulkActionsMasterView.xaml.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractBulkActionsMasterView.xaml
    /// </summary>
    public partial class ContractBulkActionsMasterView : UserControl
    {
        public ContractBulkActionsMasterView()
        {
            InitializeComponent();
        }
    }
}
