/*
 * Code-behind whose constructor only builds the ContractDetasareMasterView.xaml controls.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractDetasareMasterView.xaml
    /// </summary>
    public partial class ContractDetasareMasterView : UserControl
    {
        public ContractDetasareMasterView()
        {
            InitializeComponent();
        }
    }
}
