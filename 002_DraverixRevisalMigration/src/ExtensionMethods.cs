using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Draverix.Revisal.Migration
{
    public static class ExtensionMethods
    {
        private const string DefaultDateTimeFormat = "dd/MM/yyyy";

        public static void AppendToAddress(this StringBuilder stringBuilder, string part)
        {
            // Null, empty or whitespace-only parts are ignored, so no double spaces appear.
            if(string.IsNullOrEmpty(part) || part.Trim().Length == 0) return;

            if (stringBuilder == null)
            {
                // Reassigning the parameter does not reach the caller, so a null builder leaves
                // the caller with nothing appended.
                stringBuilder = new StringBuilder();
            }
            // A space separates parts, e.g. "Str." then "Lunga" gives "Str. Lunga".
            stringBuilder.AppendFormat(stringBuilder.Length == 0 ? "{0}" : " {0}", part);
        }

        public static TEnum ToEnum<TEnum>(this string value) where TEnum : struct
        {
            return (TEnum)Enum.Parse(typeof(TEnum), value);
        }
        public static DateTime ToDateTime(this string dateString)
        {
            return dateString.ToDateTime(DefaultDateTimeFormat);
        }

        /// <summary>
        /// Only null or empty gives null; whitespace or a badly formatted string throws from
        /// ParseExact.
        /// </summary>
        public static DateTime? ToNullableDateTime(this string dateString)
        {
            return string.IsNullOrEmpty(dateString)
                       ? (DateTime?) null
                       : dateString.ToDateTime();
        }

        public static DateTime? ToNullableDateTime(this string dateString, string format)
        {
            return string.IsNullOrEmpty(dateString)
                       ? (DateTime?) null
                       : dateString.ToDateTime(format);
        }

        public static DateTime ToDateTime(this string dateString, string format)
        {
            var cultureInfo = CultureInfo.InvariantCulture;
            // Invariant culture with an exact pattern, e.g. "25/12/2010" parses only with the
            // default "dd/MM/yyyy".
            return DateTime.ParseExact(dateString, format, cultureInfo);
        }
        public static DateTime ToDateTimeMultiFormat(this string dateString)
        {
            // Cultures are tried in this order and the first successful parse wins, so an
            // ambiguous date such as "03/04/2010" is read by ro-RO rules before en-US.
            var cultures = new List<string>() { "ro-RO", "en-US", "en-GB" };

            // The current culture is tried last, and only when it is not already listed.
            if (!cultures.Contains(CultureInfo.CurrentCulture.Name))
                cultures.Add(CultureInfo.CurrentCulture.Name);

            foreach (var culture in cultures)
            {
                var currentCulture = CultureInfo.CreateSpecificCulture(culture);
                DateTime dateTime;
                if (DateTime.TryParse(dateString, currentCulture, DateTimeStyles.None, out dateTime))
                {
                    return dateTime;
                }
            }

            // Unparseable input gives DateTime.MinValue rather than throwing, so such contracts
            // sort first.
            return default(DateTime);
        }

        public static string CsvEncode(this string data)
        {
            //Replace " with ""
            return data.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Check if an input string is null or empty, empty strings being converted to null
        /// </summary>
        /// <param name="data">The input string to be checked</param>
        /// <returns>Null if input is null or empty, else the string if it's not empty</returns>
        public static string NullIfEmpty(this string data)
        {
            return string.IsNullOrEmpty(data) ? null : data;
        }

        /// <summary>
        /// Return the input string if it's not longer than maxLength, else throw InvalidDataException
        /// </summary>
        /// <param name="data">The input string to check for maximum length</param>
        /// <param name="maxLength">The maximum length of the input string</param>
        /// <returns>The input string if its length is smalled or equal to maximum allowed</returns>
        /// <exception cref="InvalidDataException">If input string length is greater than the maximum allowed</exception>
        public static string MaxLenght(this string data, int maxLength)
        {
            // Null and empty strings pass through unchanged regardless of maxLength.
            if (string.IsNullOrEmpty(data)) return data;

            if (data.Length > maxLength)
                throw new InvalidDataException(string.Format("Invalid string lenght. Maximul lenght allowed is {0}", maxLength));

            return data;
        }
    }
}
