/*
 * Code-behind for a WPF UserControl whose constructor materialises the content declared in its
 * XAML file.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractMutareSumarView.xaml
    /// </summary>
    public partial class ContractMutareSumarView : UserControl
    {
        public ContractMutareSumarView()
        {
            // Without this call the control renders blank and bindings never attach.
            InitializeComponent();
        }

    }
}
