/*
 * Holds one value to use when a condition is true and another to use when it is false.
 */
namespace Draverix.Revisal.UI.Common.Wizard.Converters
{
    public class ConditionalValue
    {
        public object ConditionTrueValue { get; set; }
        
        public object ConditionFalseValue { get; set; }
    }
}
