/*
 * Creates a WPF user control; its constructor only loads the XAML markup, so all layout lives
 * there.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractSuspendareOperatiiMasterView.xaml
    /// </summary>
    public partial class ContractSuspendareOperatiiMasterView : UserControl
    {
        public ContractSuspendareOperatiiMasterView()
        {
            InitializeComponent();
        }
    }
}
