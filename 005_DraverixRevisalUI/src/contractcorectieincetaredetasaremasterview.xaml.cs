/*
 * Code-behind that only loads the controls declared for the termination-secondment correction
 * master screen.
 */
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Interaction logic for ContractCorectieIncetareDetasareMasterView.xaml
    /// </summary>
    public partial class ContractCorectieIncetareDetasareMasterView : UserControl
    {
        public ContractCorectieIncetareDetasareMasterView()
        {
            InitializeComponent();
        }
    }
}
