/*
 * Code-behind for the contract summary master view; its constructor only loads the XAML.
 */
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace Draverix.Revisal.UI
{
    public partial class ContractSumarMasterView
    {
        public ContractSumarMasterView()
        {
            InitializeComponent();
        }
    }
}
