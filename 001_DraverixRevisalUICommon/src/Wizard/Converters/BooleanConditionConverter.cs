/*
 * One-way WPF converter that picks one of the two values in a ConditionalValue converter
 * parameter, based on a bool binding value.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Draverix.Revisal.UI.Common.Wizard.Converters
{
    public class BooleanConditionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var converterParameter = parameter as ConditionalValue;
            // value must be a bool and parameter a ConditionalValue. For true the result is
            // ConditionTrueValue; for false it is ConditionFalseValue.
            var resultValue = ((bool) value ? converterParameter.ConditionTrueValue : converterParameter.ConditionFalseValue);

            return resultValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class ConditionalValue
    {
        public object ConditionTrueValue { get; set; }

        public object ConditionFalseValue { get; set; }
    }
}
