/*
 * Defines a bool attached property for Telerik grid columns. Setting it to true on a
 * GridViewDataColumn adds a ClosePopupOnApplyFilterBehavior to the column's interactivity
 * behaviors, and setting it to false removes every such behavior. The change callback registered
 * with the property does this work, so the property can be set from XAML or code. Get and Set are
 * the accessor pair that XAML needs to recognise an attached property.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Telerik.Windows.Controls;

namespace Draverix.Revisal.UI
{
    public static class ClosePopupOnApply
    {
        public static bool GetClosePopupFilterBehavior(DependencyObject column)
        {
            return (bool)column.GetValue(ClosePopupFilterBehaviorProperty);
        }

        public static void SetClosePopupFilterBehavior(
                                            DependencyObject column,
                                            bool value)
        {
            column.SetValue(ClosePopupFilterBehaviorProperty,
                            value);
        }

        private static void OnClosePopupFilterBehaviorChanged(
                                            DependencyObject depObj,
                                            DependencyPropertyChangedEventArgs e)
        {
            // Other elements can hold the property, but they get no behavior.
            var column = depObj as GridViewDataColumn;
            if (column == null)
            {
                return;
            }

            if (!(e.NewValue is bool))
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                // WPF runs this callback only when the value actually changes, so each
                // false-to-true change adds a single behavior.
                Interaction.GetBehaviors(column).Add(new ClosePopupOnApplyFilterBehavior());
            }
            else
            {
                var behaviorCollection = Interaction.GetBehaviors(column);
                // The matches are copied into an array first because removing items from the
                // collection while enumerating it would throw.
                var closePopupFilterBehaviors = behaviorCollection.OfType<ClosePopupOnApplyFilterBehavior>().ToArray();
                foreach (var closePopupFilterBehavior in closePopupFilterBehaviors)
                {
                    behaviorCollection.Remove(closePopupFilterBehavior);
                }
            }
        }

        /// <summary>
        /// The default is false, so a column gets no behavior until the property is set to true.
        /// </summary>
        public static readonly DependencyProperty ClosePopupFilterBehaviorProperty =
            DependencyProperty.RegisterAttached("ClosePopupFilterBehavior",
                                                typeof(bool),
                                                typeof(ClosePopupOnApply),
                                                new UIPropertyMetadata(false, OnClosePopupFilterBehaviorChanged));
    }
}
