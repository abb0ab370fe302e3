/*
 * Code-behind whose constructor only builds the ContractIncetareSumarView.xaml controls.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractIncetareSumarView.xaml
    /// </summary>
    public partial class ContractIncetareSumarView : UserControl
    {
        public ContractIncetareSumarView()
        {
            InitializeComponent();
        }
    }
}
