using Telerik.Windows;
using Telerik.Windows.Controls.GridView;

namespace Draverix.Revisal.UI.Common
{
    public partial class RevisalTreeListView
    {
        /// <summary>
        /// A double click on a cell selects its row first, so the double click action gets that item.
        /// </summary>
        void OnCellDoubleClick(object sender, RadRoutedEventArgs e)
        {
            SelectedItem = ((GridViewCellBase)sender).DataContext;
        }
    }
}
