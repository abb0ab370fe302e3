/*
 * Converter that translates dialog button captions between English and Romanian using two fixed
 * lookup tables, one for each direction.
 */
using System.Windows.Data;
using System;
using System.Collections.Generic;

namespace Draverix.Revisal.UI
{
    public class YesNoConverter : IValueConverter
    {
        /// <summary>
        /// Keys are case-sensitive, and the two tables are exact inverses, so a round trip returns
        /// the original caption.
        /// </summary>
        public static readonly Dictionary<string, string> englezaRomana =
            new Dictionary<string, string>
            {
                { "Yes", "Da" },
                { "No", "Nu" },
                { "Ok", "Ok" },
                { "Cancel", "Renunta" }
            };

        public static readonly Dictionary<string, string> romanaEngleza = 
            new Dictionary<string, string>
            {
                { "Da", "Yes" },
                { "Nu", "No" },
                { "Ok", "Ok" },
                { "Renunta", "Cancel" }
            };

        public object Convert(object value, System.Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // For example, "Cancel" becomes "Renunta". An unknown caption throws
            // KeyNotFoundException and a null value throws ArgumentNullException from the
            // dictionary.
            return englezaRomana[(string)value];
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            // Romanian captions not in the table throw in the same way.
            return romanaEngleza[(string)value];
        }
    }
}
