/*
 * Code-behind for a WPF UserControl; the constructor's single step turns the companion XAML into
 * live child elements.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractCorectieIncetareSuspendareMasterView.xaml
    /// </summary>
    public partial class ContractCorectieIncetareSuspendareMasterView : UserControl
    {
        public ContractCorectieIncetareSuspendareMasterView()
        {
            // Without this call, no elements or bindings from the markup exist.
            InitializeComponent();
        }
    }
}
