/*
 * Decides whether a Telerik items control named in a view can be bound by convention to a
 * view-model property, and describes that binding. It first resolves the element's name to a bound
 * property and rejects any element that is not a BaseItemsControl. For a DataControl, it then
 * looks for a selection property by naming pattern. If one is found, SelectedItem is bound to it,
 * two-way when the property is writable, with a converter from the convention manager. The
 * returned ApplicableBinding carries the element, the dependency property, the path, the mode and
 * the converter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Core;
using Caliburn.PresentationFramework.Views;
using Caliburn.PresentationFramework.ViewModels;
using System.Reflection;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;

namespace Caliburn.PresentationFramework.Conventions
{
    public class RadItemsControlBindingConvention : ViewConventionBase<PropertyInfo>
    {
        /// <summary>
        /// Type objects cached once so every call can test element types with IsAssignableFrom; a
        /// derived control type also passes.
        /// </summary>
        private static readonly Type BaseItemsControlType = typeof(BaseItemsControl);
        private static readonly Type DataControlType = typeof(Telerik.Windows.Controls.DataControl);
        /// <summary>
        /// Returns null whenever the convention does not apply: no bound property, a
        /// non-BaseItemsControl element, or a DataControl with no matching selection property.
        /// </summary>
        public override IViewApplicable TryCreateApplication(IConventionManager conventionManager, IViewModelDescription description, ElementDescription element, PropertyInfo property)
        {
            string bindingPath = DeterminePropertyPath(element.Name);

            string remainingPath;
            PropertyInfo boundProperty = GetBoundProperty(property, bindingPath, out remainingPath);
            // The element's type must be BaseItemsControl or derive from it.
            if (boundProperty == null || !BaseItemsControlType.IsAssignableFrom(element.Type))
            {
                return null;
            }

            string path = null;
            DependencyProperty dependencyProperty = null;
            // Defaults used when no selection binding is found; they are changed only inside the
            // DataControl branch.
            BindingMode bindingMode = BindingMode.OneWay;
            IValueConverter valueConverter = null;

            if (DataControlType.IsAssignableFrom(element.Type))
            {
                //for TelerikDataBoundItemsControl, we bind to the SelectedItem property
                string remaining2Path;
                PropertyInfo selectionProperty;
                // The name is singularized before matching, so with a base name such as Order the
                // names CurrentOrder, activeorder and SELECTEDORDER all match, since the
                // comparison ignores case.
                if (TryGetByPattern(property, remainingPath, out remaining2Path, out selectionProperty, originalName => Inflector.MakeSingular(originalName), (info, baseName) =>
                                                                                                                                                        //subject's name could be "Selected", prefixed by "Current", "Active" or "Selected", either singular or plural, with any case
                                                                                                                                                        string.Compare(info.Name, "Current" + baseName, StringComparison.CurrentCultureIgnoreCase) == 0 ||
                                                                                                                                                        string.Compare(info.Name, "Active" + baseName, StringComparison.CurrentCultureIgnoreCase) == 0 ||
                                                                                                                                                        string.Compare(info.Name, "Selected" + baseName, StringComparison.CurrentCultureIgnoreCase) == 0))
                {
                    path = remaining2Path;
                    dependencyProperty = Telerik.Windows.Controls.DataControl.SelectedItemProperty;
                    // A read-only selection property gets a one-way binding, so the control never
                    // tries to write back to a property that has no setter.
                    bindingMode = selectionProperty.CanWrite
                                      ? BindingMode.TwoWay
                                      : BindingMode.OneWay;
                    //if there is a type converter available between the dependency property on the control and the selection property, apply it
                    valueConverter = conventionManager.GetValueConverter(dependencyProperty, boundProperty.PropertyType);
                }
                else  //if we didn't find the selection property by pattern, exit
                {
                    return null;
                }
            }
            return new ApplicableBinding(element, dependencyProperty, path, bindingMode, false, false, valueConverter);
        }
    }
}
