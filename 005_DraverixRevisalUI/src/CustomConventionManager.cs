/*
 * Configures the view conventions and converter conventions used by the framework. A converter
 * convention pairs a dependency property and a property type with a converter. View conventions
 * are grouped into action, binding and sub-action categories, and RadItemsControlBindingConvention
 * joins the built-in binding conventions.
 */
using Caliburn.Core.Invocation;
using Caliburn.PresentationFramework.Actions;
using Caliburn.PresentationFramework.Conventions;
using Telerik.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using Caliburn.PresentationFramework.ViewModels;
using System.Reflection;
using System.Windows.Controls;

namespace Draverix.Revisal.UI
{
	public class CustomConventionManager : DefaultConventionManager
	{
		public CustomConventionManager(IMethodFactory methodFactory)
			: base(methodFactory)
		{
		}

		protected override void SetupDefaultConverterConventions()
		{
			// One EnumToStringConverter instance is shared by all three enum registrations, and
			// one DateTimeConverter is shared by all four date registrations.
			var enumToStringConverter = new EnumToStringConverter();
			AddConverterConvention(
				UIElement.VisibilityProperty,
				typeof(bool),
				new Telerik.Windows.Controls.BooleanToVisibilityConverter());
			AddConverterConvention(
				Selector.SelectedItemProperty,
				typeof(IEnumerable<string>),
				enumToStringConverter);
			AddConverterConvention(
				ContentControl.ContentProperty,
				typeof(Enum),
				enumToStringConverter);
			var dateTimeConvention = new DateTimeConverter();
			AddConverterConvention(
				ContentControl.ContentProperty,
				typeof(DateTime),
				dateTimeConvention);
			AddConverterConvention(
				TextBlock.TextProperty,
				typeof(DateTime),
				dateTimeConvention);
			
			// DateTime? is registered separately from DateTime for both Content and Text.
			AddConverterConvention(
				ContentControl.ContentProperty,
				typeof(DateTime?),
				dateTimeConvention);
			AddConverterConvention(
				TextBlock.TextProperty,
				typeof(DateTime?),
				dateTimeConvention);

			// This pairing covers DataControl.SelectedItem, the property
			// RadItemsControlBindingConvention binds and requests a converter for.
			AddConverterConvention(
				DataControl.SelectedItemProperty,
				typeof(IEnumerable<string>),
				enumToStringConverter);
		}

		protected override void SetupDefaultViewConventions()
		{
			var actionCategory = new ViewConventionCategory<IAction>(x => x.Actions);
			actionCategory.AddConvention(new DefaultActionConvention());
			AddViewConventions(actionCategory);

			// The binding conventions are added in this order: Default, ItemsControl, then Rad.
			var bindingCategory = new ViewConventionCategory<PropertyInfo>(x => x.Properties);
			bindingCategory.AddConvention(new DefaultBindingConvention());
			bindingCategory.AddConvention(new ItemsControlBindingConvention());
			bindingCategory.AddConvention(new RadItemsControlBindingConvention());
			AddViewConventions(bindingCategory);

			var subActionsCategory = new ViewConventionCategory<PropertyInfo>(x => x.Properties);
			subActionsCategory.AddConvention(new SubActionConvention());
			AddViewConventions(subActionsCategory);
		}
	}
}
