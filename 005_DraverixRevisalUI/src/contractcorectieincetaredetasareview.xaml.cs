/*
 * Code-behind whose constructor only builds the controls of
 * ContractCorectieIncetareDetasareView.xaml.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractCorectieIncetareDetasareView.xaml
    /// </summary>
    public partial class ContractCorectieIncetareDetasareView : UserControl
    {
        public ContractCorectieIncetareDetasareView()
        {
            InitializeComponent();
        }
    }
}
