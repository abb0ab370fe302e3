/*
 * Code-behind for a WPF UserControl that builds its visual tree from XAML when instantiated.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractDetasareSumarView.xaml
    /// </summary>
    public partial class ContractDetasareSumarView : UserControl
    {
        public ContractDetasareSumarView()
        {
            // Loads the markup; later constructor code may rely on its elements.
            InitializeComponent();
        }

    }
}
