/*
 * Code-behind for the view of contracts selected for bulk actions; loads its XAML.
 */
namespace Draverix.Revisal.UI
{
    public partial class ContractBulkActionsSelectedListView
    {
        public ContractBulkActionsSelectedListView()
        {
            InitializeComponent();
        }

    }
}
