using System;
using System.Globalization;
using System.Windows.Data;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// Shows a date (or a nullable date) as dd.MM.yyyy in labels and text blocks; display only.
    /// </summary>
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime ? ((DateTime)value).ToString("dd.MM.yyyy") : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
