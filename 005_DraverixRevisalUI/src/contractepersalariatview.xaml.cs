/*
 * Code-behind that only builds the controls hosting the contracts-per-employee report.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractePerSalariatView.xaml
    /// </summary>
    public partial class ContractePerSalariatView : UserControl
    {
        public ContractePerSalariatView()
        {
            InitializeComponent();
        }
    }
}
