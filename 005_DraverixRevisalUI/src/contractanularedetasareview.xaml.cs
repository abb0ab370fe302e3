/*
 * Code-behind for a WPF UserControl; construction only loads the XAML markup that defines its
 * layout and bindings.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractAnulareDetasareView.xaml
    /// </summary>
    public partial class ContractAnulareDetasareView : UserControl
    {
        public ContractAnulareDetasareView()
        {
            // Must run first in the constructor, or named elements from the markup stay null.
            InitializeComponent();
        }

    }
}
