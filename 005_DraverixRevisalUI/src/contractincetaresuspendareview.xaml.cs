/*
 * Code-behind for a WPF UserControl; creating an instance loads the layout described in its XAML.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractIncetareSuspendareView.xaml
    /// </summary>
    public partial class ContractIncetareSuspendareView : UserControl
    {
        public ContractIncetareSuspendareView()
        {
            // Builds the element tree and assigns fields for named elements.
            InitializeComponent();
        }

    }
}
