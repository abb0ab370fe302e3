/*
 * WPF value converter that shows a bool as "Da" or "Nu" and reads those words back; the shared
 * Instance lets bindings reuse one object.
 */
using System.Windows.Data;
using System;
using System.Globalization;

namespace Draverix.Revisal.UI
{
    public class BoolToTextConverter : IValueConverter
    {
        public static readonly BoolToTextConverter Instance = new BoolToTextConverter();

        public object Convert(object value, System.Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            // A value that is not a bool throws on the cast.
            return !(bool)value ? "Nu" : "Da";
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            var strVal = (string)value;
            // The match is exact and case-sensitive, so any other text binds back as null rather
            // than a bool.
            if (strVal == null || (strVal != "Da" && strVal != "Nu")) return null;
            return strVal == "Da";
        }
    }
}
