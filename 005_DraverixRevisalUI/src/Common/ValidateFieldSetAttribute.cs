namespace Draverix.Revisal.UI.Common
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Caliburn.PresentationFramework.Filters;
    using Caliburn.PresentationFramework.RoutedMessaging;

    /// <summary>
    /// A filter to prevent a <see cref="System.Windows.Controls.Control"/> performing
    /// an action if a field of its fieldset has validation errors.
    /// </summary>
    public sealed class ValidateFieldSetAttribute
        : Attribute, IPreProcessor
    {
        /// <summary>
        /// An empty name is what the parameterless constructor passes to FieldSet.GetChildren.
        /// </summary>
        private readonly string fieldSetName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateFieldSetAttribute"/> class.
        /// </summary>
        public ValidateFieldSetAttribute()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateFieldSetAttribute"/> class.
        /// </summary>
        /// <param name="fieldSetName">The id of the fieldset to check.</param>
        public ValidateFieldSetAttribute(string fieldSetName)
        {
            this.fieldSetName = fieldSetName;
        }

        /// <summary>
        /// Filters execution
        /// </summary>
        /// <param name = "message">Message being processed</param>
        /// <param name="handlingNode">The node that initiated the handling of the message.</param>
        /// <param name = "parameters">Execution parameters</param>
        /// <returns>
        /// Indication of whether or not to continue invoking this filter's
        /// children.
        /// </returns>
        public bool Execute(IRoutedMessage message, IInteractionNode handlingNode, object[] parameters)
        {
            // Every element is checked instead of stopping at the first error; the outcome is the
            // same, only false if any element has errors.
            var allValid = true;
            // The search starts from the element that handles the message; if that is not a
            // FrameworkElement, a null root is passed on.
            var elements = FieldSet.GetChildren(handlingNode.UIElement as FrameworkElement, fieldSetName, false);
            foreach (var elementBinding in elements)
            {
                var errors = Validation.GetErrors(elementBinding.Element);
                // A field with no errors, or a null result, leaves the action allowed.
                if (errors != null && errors.Any())
                {
                    allValid = false;
                }
            }
            // Returning false stops the action from running; true lets the following filters and
            // the action go ahead.
            return allValid;
        }

        /// <summary>
        /// Gets or sets the priority in which the filters will be executed.
        /// Lower the value, higher the priority.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Indicate whether this filter affects parameter values. This is registered to infrastructure for better filter placement and optimization.
        /// </summary>
        public bool AffectsTriggers { get; set; }
    }
}
