/*
 * Builds a WPF user control from its XAML markup; nothing but the InitializeComponent call runs in
 * code.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ReactivareOperatiiMasterView.xaml
    /// </summary>
    public partial class ReactivareOperatiiMasterView : UserControl
    {
        public ReactivareOperatiiMasterView()
        {
            InitializeComponent();
        }
    }
}
