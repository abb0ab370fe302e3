/*
 * Builds a WPF user control whose layout lives entirely in its XAML markup, loaded at
 * construction.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractReactivareSumarView.xaml
    /// </summary>
    public partial class ContractReactivareSumarView : UserControl
    {
        public ContractReactivareSumarView()
        {
            InitializeComponent();
        }
    }
}
