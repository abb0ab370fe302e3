/*
 * Code-behind that only calls InitializeComponent for the ContractIncetareOperatiiMasterView.xaml
 * controls.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractIncetareOperatiiMasterView.xaml
    /// </summary>
    public partial class ContractIncetareOperatiiMasterView : UserControl
    {
        public ContractIncetareOperatiiMasterView()
        {
            InitializeComponent();
        }
    }
}
