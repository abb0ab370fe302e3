/*
 * Two-way value converter between enum values and the extra-info text that StringEnum provides for
 * each value. Null passes through both ways as null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Revisal.Entities;

namespace Draverix.Revisal.UI
{
	public class EnumToStringExtraInfoConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}
			
			return StringEnum.GetExtraInfo((Enum)value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var valueString = (string)value;
			if (valueString == null)
			{
				return null;
			}
			// The string is parsed as extra info, not as the main string value, so it must match
			// the text Convert produced.
			var enumType = Utils.GetEnumType(targetType);

			return StringEnum.ParseExtraInfo(enumType, valueString);
		}
	}
}
