/*
 * Caliburn action pre-processor that reports whether any element in a named field set, under the
 * handling node's UI element, has WPF validation errors. Execute gathers the field set's bindings
 * and returns false if at least one bound element reports an error.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.Filters;
using Caliburn.PresentationFramework.RoutedMessaging;
using System.Collections.Generic;

namespace Draverix.Revisal.UI.Common
{
    /// <summary>
    /// Validates the FieldSet
    /// </summary>
    public class ValidateFieldSetAttribute : Attribute, IPreProcessor
    {
        private readonly string _fieldSetName;
        /// <summary>
        /// The parameterless form passes an empty field set name to FieldSet.GetChildren.
        /// </summary>
        public ValidateFieldSetAttribute() : this(string.Empty) { }

        public ValidateFieldSetAttribute(string fieldSetName)
        {
            _fieldSetName = fieldSetName;
        }

        public int Priority { get; set; }
        public bool AffectsTriggers { get; set; }

        public bool Execute(IRoutedMessage message, IInteractionNode handlingNode, object[] parameters)
        {
            // Starts as valid, so a field set with no bindings passes.
            bool isValid = true;

            IEnumerable<ElementBinding> bindings = FieldSet.GetChildren(handlingNode.UIElement as FrameworkElement, _fieldSetName);
            foreach (ElementBinding binding in bindings)
            {
                System.Collections.ObjectModel.ReadOnlyObservableCollection<ValidationError> errors
                                = System.Windows.Controls.Validation.GetErrors(binding.Element);

                // The loop does not stop at the first error; the result is the same either way.
                if (errors != null && errors.Any())
                    isValid = false;
            }

            return isValid;
        }
    }
}
