// Stand-in for Telerik RadGridView (Telerik.Windows.Controls.GridView, Telerik.Windows.Data), written from the project's callers.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
	public class BaseItemsControl : Control { }

	public enum GridViewValidationMode { InViewMode }

	public class GridViewDataControl : DataControl
	{
		public bool IsReadOnly { get; set; }
		public bool AutoGenerateColumns { get; set; }
		public bool EnableColumnVirtualization { get; set; }
		public bool EnableRowVirtualization { get; set; }
		public bool IsFilteringAllowed { get; set; }
		public int FrozenColumnCount { get; set; }
		public GridViewValidationMode ValidatesOnDataErrors { get; set; }
		public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

		/// <summary>
		/// Never raised in this stub; RadGridView raises them as it loads cells, data and filter
		/// values.
		/// </summary>
		public event EventHandler<CellEventArgs> CellLoaded;
		public event EventHandler<CellEventArgs> CellUnloaded;
		public event EventHandler<EventArgs> DataLoaded;
		public event EventHandler<GridViewDistinctValuesLoadingEventArgs> DistinctValuesLoading;

		/// <summary>
		/// Writes nothing here; RadGridView writes its rows to the stream in the options' format.
		/// </summary>
		public void Export(Stream stream, GridViewExportOptions options) { }
	}

	public class GridViewCellBase : ContentControl
	{
		public event EventHandler<RadRoutedEventArgs> CellDoubleClick;
	}

	public class GridViewCell : GridViewCellBase { }

	public class CellEventArgs : EventArgs
	{
		public GridViewCellBase Cell { get; set; }
	}

	public class GridViewDistinctValuesLoadingEventArgs : EventArgs
	{
		public IEnumerable ItemsSource { get; set; }
	}

	public class FilteringControl : Control
	{
		public virtual void Prepare(GridViewBoundColumnBase column) { }
	}

	public class ColumnFilterDescriptor : IFilterDescriptor
	{
		public GridViewColumn Column { get; set; }
	}
}

namespace Telerik.Windows.Controls
{
	public class GridViewColumn : FrameworkContentElement
	{
		public GridView.GridViewDataControl DataControl { get; set; }
		public GridView.FilteringControl FilteringControl { get; set; }
		public Type DataType { get; set; }
		public bool ShowDistinctFilters { get; set; }
		public string UniqueName { get; set; }

		/// <summary>
		/// Copies nothing here; Telerik's copies the source column's settings.
		/// </summary>
		public void CopyPropertiesFrom(GridViewColumn source) { }
	}

	public class GridViewBoundColumnBase : GridViewColumn
	{
		public Binding DataMemberBinding { get; set; }
	}

	public class GridViewDataColumn : GridViewBoundColumnBase { }
}

namespace Telerik.Windows.Data
{
	public interface IFilterDescriptor { }

	public class FilterDescriptorCollection : Collection<IFilterDescriptor> { }

	public class DataItemCollection : Collection<object> { }
}
