/*
 * Code-behind that only calls InitializeComponent to build ContractIncetareDetasareView.xaml.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractIncetareDetasareView.xaml
    /// </summary>
    public partial class ContractIncetareDetasareView : UserControl
    {
        public ContractIncetareDetasareView()
        {
            InitializeComponent();
        }
    }
}
