// Stand-in for Telerik RadControls for WPF (Telerik.Windows.Controls), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows
{
	public class RadRoutedEventArgs : RoutedEventArgs { }
}

namespace Telerik.Windows.Controls
{
	public class DataControl : BaseItemsControl
	{
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControl));
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControl));

		public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
		public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
		public IList<object> SelectedItems { get; } = new List<object>();
		public SelectionMode SelectionMode { get; set; }
		public DataItemCollection Items { get; } = new DataItemCollection();
	}

	public class RadGridView : GridViewDataControl { }

	public class RadTreeListView : GridViewDataControl
	{
		public int HierarchyColumnIndex { get; set; }
		/// <summary>
		/// Does nothing here; Telerik's expands the item's row.
		/// </summary>
		public void ExpandHierarchyItem(object item) { }
	}

	public class RadDateTimePicker : Control
	{
		public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register("SelectedDate", typeof(DateTime?), typeof(RadDateTimePicker));

		public DateTime? SelectedDate { get { return (DateTime?)GetValue(SelectedDateProperty); } set { SetValue(SelectedDateProperty, value); } }
	}

	public class RadDatePicker : RadDateTimePicker { }

	public class RadMaskedTextBox : Control
	{
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(RadMaskedTextBox));

		public object Value { get { return GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
	}

	public class RadTreeViewItem : HeaderedItemsControl { }

	public class BooleanToVisibilityConverter : IValueConverter
	{
		/// <summary>
		/// Returns the value unchanged here; Telerik's turns true into Visible and false into
		/// Collapsed.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return value; }
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return value; }
	}

	public enum ExportFormat { ExcelML, Csv, Text, Html }

	public class GridViewExportOptions
	{
		public System.Collections.IEnumerable Items { get; set; }
		public ExportFormat Format { get; set; }
		public bool ShowColumnHeaders { get; set; }
	}

	public static class ChildrenOfTypeExtensions
	{
		/// <summary>
		/// Always empty here; Telerik's returns the element's visual-tree descendants of type T.
		/// </summary>
		public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject { return new T[0]; }
	}

	public static class ParentOfTypeExtensions
	{
		/// <summary>
		/// Always null here; Telerik's returns the nearest visual-tree ancestor of type T.
		/// </summary>
		public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject { return null; }
	}
}

// Namespaces only imported by the callers; they hold nothing the callers use.
namespace Telerik.Windows.Controls.TreeView
{
	internal class Anchor { }
}

namespace Telerik.Windows.Controls.TreeListView
{
	internal class Anchor { }
}

namespace Telerik.Windows.Controls.Data.DataForm
{
	internal class Anchor { }
}
