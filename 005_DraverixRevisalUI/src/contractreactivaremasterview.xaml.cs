/*
 * Code-behind for a WPF UserControl; construction consists of loading the XAML markup paired with
 * this class.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractReactivareMasterView.xaml
    /// </summary>
    public partial class ContractReactivareMasterView : UserControl
    {
        public ContractReactivareMasterView()
        {
            // Creates the elements and bindings declared in the markup for this instance.
            InitializeComponent();
        }

    }
}
