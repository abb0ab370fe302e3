/*
 * Code-behind for a WPF UserControl; its constructor loads the paired XAML and adds nothing else
 * here.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractDetasareView.xaml
    /// </summary>
    public partial class ContractDetasareView : UserControl
    {
        public ContractDetasareView()
        {
            // Must stay the first call so markup-declared elements exist before any access.
            InitializeComponent();
        }

    }
}
