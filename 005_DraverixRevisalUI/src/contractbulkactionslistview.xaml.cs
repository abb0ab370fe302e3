/*
 * Code-behind for a WPF UserControl whose constructor does nothing but load its XAML-defined
 * visual tree.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractBulkActionsListView.xaml
    /// </summary>
    public partial class ContractBulkActionsListView : UserControl
    {
        public ContractBulkActionsListView()
        {
            // Loads the paired XAML; skipping it leaves the control empty at runtime.
            InitializeComponent();
        }

    }
}
