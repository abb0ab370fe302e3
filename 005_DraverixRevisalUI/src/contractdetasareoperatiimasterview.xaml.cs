/*
 * Code-behind for a WPF UserControl; constructing it loads the companion XAML, which supplies all
 * visible content.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractDetasareOperatiiMasterView.xaml
    /// </summary>
    public partial class ContractDetasareOperatiiMasterView : UserControl
    {
        public ContractDetasareOperatiiMasterView()
        {
            // Connects fields for named XAML elements, so it precedes any use of them.
            InitializeComponent();
        }

    }
}
