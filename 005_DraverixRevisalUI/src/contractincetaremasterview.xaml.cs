/*
 * Code-behind whose constructor only builds the ContractIncetareMasterView.xaml controls.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractIncetareMasterView.xaml
    /// </summary>
    public partial class ContractIncetareMasterView : UserControl
    {
        public ContractIncetareMasterView()
        {
            InitializeComponent();
        }
    }
}
