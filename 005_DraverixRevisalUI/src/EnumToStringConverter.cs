/*
 * Two-way WPF value converter between enum values and their string values as provided by
 * StringEnum.
 */
using System;
using System.Globalization;
using Revisal.Entities;
using System.Windows.Data;

namespace Draverix.Revisal.UI
{
	public class EnumToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value gives null. A non-null value that is not an Enum makes the cast throw.
			if (value == null)
			{
				return null;
			}
			return StringEnum.GetStringValue((Enum)value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A non-string value makes the cast throw; the enum type to parse into comes from
			// targetType through Utils.GetEnumType.
			var valueString = (string)value;
			if (valueString == null)
			{
				return null;
			}
			var enumType = Utils.GetEnumType(targetType);

			return StringEnum.Parse(enumType, valueString);
		}
	}
}
