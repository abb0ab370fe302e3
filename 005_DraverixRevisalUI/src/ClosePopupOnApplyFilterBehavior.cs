/*
 * Makes a Telerik grid column's filter popup close when a button inside it is clicked, and lets
 * bool columns list true and false as distinct filter values. When attached, the behavior swaps in
 * a MyFilterControl and hooks that control's buttons once it has loaded; on detach it removes
 * those hooks. For bool columns that have no converter, MyFilterControl prepares the filter UI
 * against a copy of the column that converts values to text.
 */
using System;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Draverix.Revisal.UI
{
    public class ClosePopupOnApplyFilterBehavior : Behavior<GridViewDataColumn>
    {
        private FilteringControl customFilteringControl;
        /// <summary>
        /// Buttons hooked in the last Loaded pass. This stays null until the control first loads,
        /// which is why OnDetaching checks it.
        /// </summary>
        private System.Windows.Controls.Button[] buttons;

        protected override void OnAttached()
        {
            customFilteringControl = new MyFilterControl();
            customFilteringControl.Loaded += OnFilteringControlLoaded;

            AssociatedObject.DataControl.Unloaded += OnGridUnloaded;
            AssociatedObject.FilteringControl = customFilteringControl;
        }

        private void OnGridUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.OnDetaching();
        }

        void OnFilteringControlLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only bool columns with distinct filters turned off get them switched on, with
            // SetBoolValues supplying the list. Columns that already show distinct filters keep
            // their own values.
            if (AssociatedObject.DataType == typeof (bool) && !AssociatedObject. ShowDistinctFilters)
            {
                AssociatedObject.DataControl.DistinctValuesLoading += SetBoolValues;
                AssociatedObject.ShowDistinctFilters = true;
            }
            
            // The buttons come from the control's template, so they can only be found after
            // Loaded. Every Button found is hooked, not just the one that applies the filter.
            buttons = customFilteringControl.ChildrenOfType<System.Windows.Controls.Button>().ToArray();
            foreach (var button in buttons)
            {
                button.Click += OnApplyFilter;
            }
        }

        static void SetBoolValues(object sender, GridViewDistinctValuesLoadingEventArgs e)
        {
            e.ItemsSource = new bool[] {true, false};
        }

        void OnApplyFilter(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            if (button == null)
                return;

            // Closes whichever Popup hosts the clicked button; a button outside a popup is left
            // alone.
            Popup popup = button.ParentOfType<Popup>();
            if (popup != null)
            {
                popup.IsOpen = false;
            }
        }

        protected override void OnDetaching()
        {
            if (buttons != null)
            {
                foreach (var button in buttons)
                {
                    button.Click -= OnApplyFilter;
                }
            }

            customFilteringControl.Loaded -= OnFilteringControlLoaded;
            // Removing the DistinctValuesLoading handler from any bool column does no harm where
            // it was never added.
            if(AssociatedObject.DataType == typeof(bool))
                AssociatedObject.DataControl.DistinctValuesLoading -= SetBoolValues;
            customFilteringControl.Loaded -= OnFilteringControlLoaded;
            AssociatedObject.DataControl.Unloaded -= OnGridUnloaded;
            AssociatedObject.FilteringControl = null;
        }
    }

    public class MyFilterControl : FilteringControl
    {
        public override void Prepare(GridViewBoundColumnBase column)
        {
            GridViewBoundColumnBase boundColumn;
            ColumnFilterDescriptor cfd = null;
            try
            {
                if (column.DataType == typeof(bool)
                    && column.DataMemberBinding.Converter == null
                    )
                {
                    boundColumn = new GridViewDataColumn();

                    cfd = column.DataControl.FilterDescriptors.OfType<ColumnFilterDescriptor>().FirstOrDefault(cfd1 => cfd1.Column.UniqueName == column.UniqueName);

                    if (cfd != null)
                        cfd.Column = boundColumn;

                    ((GridViewColumn)boundColumn).CopyPropertiesFrom(column);
                    var binding = new Binding() { Path = column.DataMemberBinding.Path, Converter = BoolToTextConverter.Instance };
                    boundColumn.DataMemberBinding = binding;
                }
                else
                {
                    boundColumn = column;
                }

                base.Prepare(boundColumn);
            }
            finally
            {
                // This runs even if base.Prepare throws, so the descriptor goes back to the real
                // column.
                if (cfd != null)
                    cfd.Column = column;
            }
        }
    }
}
