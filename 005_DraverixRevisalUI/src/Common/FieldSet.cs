using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace Draverix.Revisal.UI.Common
{
    /// <summary>
    /// Groups the bound fields of a view (attached FieldSet.Name on a container) so an action can
    /// be stopped while a field of the group has validation errors (ValidateFieldSetAttribute).
    /// </summary>
    public static class FieldSet
    {
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached("Name", typeof(string), typeof(FieldSet), new PropertyMetadata(string.Empty));

        public static string GetName(DependencyObject element) { return (string)element.GetValue(NameProperty); }

        public static void SetName(DependencyObject element, string value) { element.SetValue(NameProperty, value); }

        /// <summary>
        /// Validation adorners need an adorner layer: the view's content is put inside one.
        /// </summary>
        public static void AddAdornerDecorator(object view)
        {
            var control = view as ContentControl;
            if (control == null || control.Content is AdornerDecorator)
                return;
            var content = control.Content as UIElement;
            control.Content = null;
            control.Content = new AdornerDecorator { Child = content };
        }

        /// <summary>
        /// Makes every binding of the view report the entity's IDataErrorInfo errors.
        /// </summary>
        public static void SetValidateOnErrors(object view)
        {
            foreach (var field in GetChildren(view as FrameworkElement, string.Empty, false))
            {
                if (!field.Binding.ValidatesOnDataErrors && !field.Binding.ValidationRules.OfType<DataErrorValidationRule>().Any())
                    field.Binding.ValidationRules.Add(new DataErrorValidationRule());
            }
        }

        /// <summary>
        /// The bound elements under root inside the field set named fieldSetName (all of them when
        /// the name is empty); onlyVisible leaves out the elements not shown.
        /// </summary>
        public static IEnumerable<ElementBinding> GetChildren(FrameworkElement root, string fieldSetName, bool onlyVisible = false)
        {
            if (root == null)
                yield break;
            foreach (var element in Descendants(root, fieldSetName))
            {
                if (onlyVisible && !element.IsVisible)
                    continue;
                var values = element.GetLocalValueEnumerator();
                while (values.MoveNext())
                {
                    var binding = BindingOperations.GetBinding(element, values.Current.Property);
                    if (binding != null)
                        yield return new ElementBinding { Element = element, Binding = binding, DepencyProperty = values.Current.Property };
                }
            }
        }

        private static IEnumerable<UIElement> Descendants(DependencyObject parent, string fieldSetName)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                var inSet = string.IsNullOrEmpty(fieldSetName) || GetName(child) == fieldSetName;
                if (inSet && child is UIElement)
                    yield return (UIElement)child;
                foreach (var element in Descendants(child, inSet ? string.Empty : fieldSetName))
                    yield return element;
            }
        }
    }
}
