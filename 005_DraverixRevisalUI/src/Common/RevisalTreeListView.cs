using System.Windows.Controls;
using System;
using Caliburn.PresentationFramework.RoutedMessaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeListView;
using Telerik.Windows.Data;
using System.Windows;
using Telerik.Windows.Controls.GridView;
using Caliburn.PresentationFramework;

namespace Draverix.Revisal.UI.Common
{
    public partial class RevisalTreeListView : RadTreeListView
    {
        public RevisalTreeListView()
            : base()
        {
            this.EnableColumnVirtualization = false;
            this.EnableRowVirtualization = false;
            this.AutoGenerateColumns = false;
            this.ValidatesOnDataErrors = GridViewValidationMode.InViewMode;
            this.IsReadOnly = true;
            this.IsFilteringAllowed = false;
            // Index 1 puts the expand toggles in the second column.
            this.HierarchyColumnIndex = 1;
            this.FrozenColumnCount = 0;

            // A mouse double-click calls OnItemActivated on the message target, passing
            // Items.SelectedItem.
            Caliburn.PresentationFramework.RoutedMessaging.Message.SetAttach(this, "[Event MouseDoubleClick] = [Action OnItemActivated(Items.SelectedItem)]");
            CellLoaded += new System.EventHandler<Telerik.Windows.Controls.GridView.CellEventArgs>(OnCellLoaded);
            CellUnloaded += new System.EventHandler<Telerik.Windows.Controls.GridView.CellEventArgs>(OnCellUnloaded);
            DataLoaded += (a, e) =>
            {
                // Only a single root is expanded automatically; with zero items or several items,
                // everything stays collapsed.
                if(Items.Count == 1)
                {
                    ExpandHierarchyItem(Items[0]);
                }
            };
        }

        void OnCellUnloaded(object sender, Telerik.Windows.Controls.GridView.CellEventArgs e)
        {
            // Detaching on unload keeps a cell that loads again from receiving the handler twice.
            e.Cell.CellDoubleClick -= new EventHandler<Telerik.Windows.RadRoutedEventArgs>(OnCellDoubleClick);
        }
        void OnCellLoaded(object sender, Telerik.Windows.Controls.GridView.CellEventArgs e)
        {
            // Header and other non-data cells are skipped.
            if (!(e.Cell is Telerik.Windows.Controls.GridView.GridViewCell))
            {
                return;
            }
            e.Cell.CellDoubleClick += new EventHandler<Telerik.Windows.RadRoutedEventArgs>(OnCellDoubleClick);
        }
    }
}
