/*
 * Code-behind for a WPF UserControl whose instances get their content solely from the paired XAML
 * at construction.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractCorectieIncetareSuspendareView.xaml
    /// </summary>
    public partial class ContractCorectieIncetareSuspendareView : UserControl
    {
        public ContractCorectieIncetareSuspendareView()
        {
            // Parses the markup and wires up its named fields and event handlers.
            InitializeComponent();
        }

    }
}
