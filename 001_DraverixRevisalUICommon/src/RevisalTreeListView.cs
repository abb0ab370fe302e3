/*
 * Read-only tree list grid that turns a double-click into a call to OnItemActivated with the
 * selected item, through a Caliburn message attached to the control. The constructor fixes the
 * column and editing setup and wires a double-click handler for each data cell. Once data arrives,
 * it expands the root item when there is exactly one.
 */
using System;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Caliburn.PresentationFramework.RoutedMessaging;

namespace Draverix.Revisal.UI.Common
{
    public partial class RevisalTreeListView : RadTreeListView
    {
        public RevisalTreeListView()
        {
            this.AutoGenerateColumns = false;
            this.ValidatesOnDataErrors = GridViewValidationMode.InEditMode;
            this.IsReadOnly = true;
            this.IsFilteringAllowed = false;
            // The hierarchy expand controls sit in the second column.
            this.HierarchyColumnIndex = 1;            
            this.FrozenColumnCount = 0;
            
            Message.SetAttach(this, "[Event MouseDoubleClick] = [Action OnItemActivated(Items.SelectedItem)]");

            this.CellLoaded += OnCellLoaded;
            this.CellUnloaded += OnCellUnloaded;

            this.DataLoaded += (sender,e) => 
            {
                if (Items.Count == 1)
                    ExpandHierarchyItem(Items[0]);
            };
        }

        private void OnCellUnloaded(object sender, CellEventArgs e)
        {
            // Detached on unload so that a cell which loads again is not subscribed twice.
            e.Cell.CellDoubleClick -= OnCellDoubleClick;
        }

        private void OnCellLoaded(object sender, CellEventArgs e)
        {
            if (!(e.Cell is GridViewCell))
                return;

            e.Cell.CellDoubleClick += OnCellDoubleClick;
        }
    }
}
