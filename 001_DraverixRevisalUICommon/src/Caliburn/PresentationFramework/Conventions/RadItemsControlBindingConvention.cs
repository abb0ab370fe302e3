/*
 * Adds a view convention that binds the selected item of Telerik items controls to a view-model
 * property. It applies only when the element's name maps to a view-model property and the
 * element's type derives from the Telerik BaseItemsControl. For a DataControl, it then looks for a
 * companion property whose name starts with Current, Active or Selected. When one exists, it
 * returns a binding on DataControl.SelectedItem.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using Caliburn.PresentationFramework.Views;
using Caliburn.Core.Logging;
using Caliburn.Core;
using Caliburn.PresentationFramework.ViewModels;
using Telerik.Windows.Controls;

namespace Caliburn.PresentationFramework.Conventions
{
	/// <summary>
	/// A convention which enables the binding of a Telerik data control's SelectedItem in MVVM
	/// </summary>
	public class RadItemsControlBindingConvention : ViewConventionBase<PropertyInfo>
	{
		static readonly ILog Log = LogManager.GetLog(typeof(RadItemsControlBindingConvention));
		
        static readonly Type BaseItemsControlType = typeof(Telerik.Windows.Controls.GridView.BaseItemsControl);
		static readonly Type DataControlType = typeof(DataControl);

		public override IViewApplicable TryCreateApplication(IConventionManager conventionManager, IViewModelDescription description, ElementDescription element, PropertyInfo property)
		{
			PropertyInfo getter;
			string viewModelPropertyName;

			string elementPropertyName = DeterminePropertyPath(element.Name);
			getter = GetBoundProperty(property, elementPropertyName, out viewModelPropertyName);

			// Returns null, so no binding is applied, when the element name matches no view-model
			// property or the element is not a Telerik BaseItemsControl.
			if (getter == null || !BaseItemsControlType.IsAssignableFrom(element.Type ))
				return null;
            
			string convention = null;
			DependencyProperty dp = null;
			BindingMode bindingMode = BindingMode.OneWay;
			System.Windows.Data.IValueConverter valueConverter = null;

			if (DataControlType.IsAssignableFrom(element.Type))
			{
				PropertyInfo accessor;

				// For example, for a view-model property Employees, MakeSingular is applied to the
				// name, then a property named CurrentEmployee, ActiveEmployee or SelectedEmployee
				// is sought, ignoring case.
				if (TryGetByPattern(property, viewModelPropertyName, out convention, out accessor,
                    originalName => originalName.MakeSingular(),
                    (info, baseName) => (string.Compare(info.Name, "Current" + baseName, StringComparison.CurrentCultureIgnoreCase) == 0) ||
                    (string.Compare(info.Name, "Active" + baseName, StringComparison.CurrentCultureIgnoreCase) == 0) ||
                    (string.Compare(info.Name, "Selected" + baseName, StringComparison.CurrentCultureIgnoreCase) == 0))) 
				{
					dp = DataControl.SelectedItemProperty;
					// A read-only matching property gives a one-way binding, so the view cannot
					// write the selection back.
					bindingMode = accessor.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay;
					valueConverter = conventionManager.GetValueConverter(dp, getter.PropertyType);

					Log.Info("Selector binding convention added to {0}.", element.Name);
				}
				else
				{
					return null;
				}
			}
			
			// A BaseItemsControl that is not a DataControl still gets a binding, with no
			// dependency property, no convention, no converter and OneWay mode.
			return new ApplicableBinding(element, dp, convention, bindingMode, false, false, valueConverter);
		}

	}
}
