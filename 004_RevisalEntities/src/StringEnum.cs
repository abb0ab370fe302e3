/*
 * Maps enum members to the text and extra data of their StringValueAttribute: reading a member's
 * description or ExtraInfo, listing an enum's values or texts with optional filtering, and parsing
 * text back to a member. Lookups by member go through a lazily filled cache. Listing skips
 * attributes marked Obsolete, and parsing scans the enum's fields directly without the cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Revisal.Entities
{
	public static class StringEnum
	{
		#region Members

		/// <summary>
		/// Cache from enum value to its first StringValueAttribute, filled on demand by
		/// GetAttribute; members without the attribute are never stored, so they are looked up
		/// again each time.
		/// </summary>
		static Hashtable stringValues = new Hashtable();

		#endregion

		#region Private Methods

		private static void CheckEnum(Type enumType)
		{
			if (!enumType.IsEnum)
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Supplied type must be an Enum. Type was {0}",
				                                           enumType.ToString()));
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Keeps only members whose ExtraInfo satisfies extraInfo.Equals, so the comparison follows
		/// the argument's type: a boxed 1 does not match a string "1".
		/// </summary>
		public static string[] GetStringValuesByExtraInfo<TEnum>(object extraInfo) where TEnum : struct
		{
			if (extraInfo == null)
				throw new ArgumentNullException("extraInfo");

			return GetStringValues(typeof (TEnum), extraInfo);
		}

		public static string[] GetStringValues<TEnum>(IEnumerable<TEnum> values) where TEnum : struct
		{
			return GetStringValues(values.ToArray());
		}

		public static string[] GetStringValues<TEnum>(params TEnum[] values) where TEnum : struct
		{
			return GetValues<string>(values, GetStringConverter());
		}

		public static string[] GetStringValues<TEnum>()
		{
			return GetStringValues(typeof (TEnum));
		}

		/// <summary>
		/// The converter ignores the member and returns the attribute's Description text.
		/// </summary>
		static Func<StringValueAttribute, object, string> GetStringConverter()
		{
			return (attribute, value) => GetStringValue(attribute, false);
		}

		static string[] GetStringValues(Type enumType, object extraInfo = null)
		{
			return GetValues(GetValues(enumType), GetStringConverter(), extraInfo);
		}

		public static TEnum[] GetValues<TEnum>() where TEnum : struct
		{
			return GetValues(typeof (TEnum)).Cast<TEnum>().ToArray();
		}

		public static TEnum[] GetValuesByExtraInfo<TEnum>(object extraInfo) where TEnum : struct
		{
			return GetValues<TEnum>(GetValues<TEnum>(), (attribute, value) => (TEnum)value, extraInfo);
		}

		/// <summary>
		/// When Utils.GetEnumType yields a different enum type, a single null entry is placed
		/// before the members; GetAttribute turns it into the default attribute, so unfiltered
		/// string listings start with an entry built from an empty description, while any extraInfo
		/// filter drops it.
		/// </summary>
		private static IEnumerable GetValues(Type enumType)
		{
			var convertedType = Utils.GetEnumType(enumType);
			// Alias members (same number) are listed once.
			var values = Enum.GetValues(convertedType).Cast<object>().Distinct();
			if (convertedType != enumType)
				return Enumerable.Repeat((object) null, 1).Concat(values);

			return values;
		}

		/// <summary>
		/// Filtering by extraInfo comes first, then Obsolete attributes are dropped, and the
		/// converter receives each remaining attribute and member value in the order supplied.
		/// </summary>
		private static T[] GetValues<T>(IEnumerable values, Func<StringValueAttribute, object, T> converter, object extraInfo = null)
		{
			var query = from e in values.Cast<Enum>()
			            let info = new {Valoare = e, Attribute = GetAttribute(e)}
			            where extraInfo == null || extraInfo.Equals(info.Attribute.ExtraInfo)
			            select info;

			return query.Where(v => !v.Attribute.Obsolete)
						.Select(v => converter(v.Attribute, v.Valoare))
						.ToArray();
		}
		
		/// <summary>
		/// Returns the ExtraInfo of the member's attribute as text, or null when the member has no
		/// attribute.
		/// </summary>
		public static string GetExtraInfo(Enum value)
		{
			return GetStringValue(value, true);
		}
		
		/// <summary>
		/// Textul asociat unui enum.
		/// </summary>
		/// <param name="value">Element enum.</param>
		/// <returns>Stringul asociat enum-ului sau null.</returns>
		public static string GetStringValue(Enum value, bool returnExtraInfo = false)
		{
			// A null argument gives an empty string, while a member without the attribute gives
			// null.
			if (value == null)
				return string.Empty;
			
			string output = null;
			var attribute = GetAttribute(value);
			if (attribute != null)
				output = GetStringValue(attribute, returnExtraInfo);
			return output;
		}
		
		/// <summary>
		/// Double-checked lookup: the first read happens outside the lock, and the second inside it
		/// keeps two threads from adding the same key. A name with no matching field, such as a
		/// combined flags value or an undefined number like 99, raises ArgumentOutOfRangeException.
		/// </summary>
		static StringValueAttribute GetAttribute(Enum value)
		{
			if (value == null)
				return defaultStringAttribute;
			
			// Look for our 'StringValueAttribute' in the field's custom attributes
			var attribute = (StringValueAttribute)stringValues[value];
			if (attribute == null)
			{
				lock (stringValues)
				{
					attribute = (StringValueAttribute)stringValues[value];
					if (attribute == null)
					{
						var type = value.GetType();
						var name = value.ToString();
						var field = type.GetField(name);
						if (field == null)
							throw new ArgumentOutOfRangeException("enum value", name, "Valoare invalida pentru enum-ul " + type);
						var attrs = field.GetCustomAttributes(typeof(StringValueAttribute), false);
						if (attrs.Length > 0)
						{
							attribute = (StringValueAttribute)attrs[0];
							stringValues.Add(value, attribute);
						}
					}
				}
			}
			
			return attribute;
		}
		
		static string GetStringValue(StringValueAttribute attribute, bool returnExtraInfo)
		{
			return Utils.SafeToString(GetValue(attribute, returnExtraInfo));
		}

		static object GetValue(StringValueAttribute attribute, bool returnExtraInfo)
		{
			return returnExtraInfo ? attribute.ExtraInfo : attribute.Description;
		}
		
		public static TEnum Parse<TEnum>(this string stringValue) where TEnum : struct
		{
			return (TEnum)Parse(typeof(TEnum), stringValue);
		}

		public static object ParseExtraInfo(Type type, string stringValue)
		{
			return Parse(type, stringValue, false, true);
		}
		
		public static object Parse(Type type, string stringValue)
		{
			return Parse(type, stringValue, false);
		}
		
		/// <summary>
		/// Compares stringValue, in invariant culture, with the description of each
		/// StringValueAttribute on each public field, or with its ExtraInfo text when
		/// parseExtraInfo is set. A field carrying several attributes matches if any one does.
		/// Returns null when nothing matches, which IsStringDefined relies on.
		/// </summary>
		public static object Parse(Type type, string stringValue, bool ignoreCase, bool parseExtraInfo = false)
		{
			if (!type.IsEnum)
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Supplied type must be an Enum.  Type was {0}", type.ToString()));
			}

			object output = null;
			string enumStringValue = null;
			// Look for our string value associated with fields in this enum
			foreach (var fi in type.GetFields())
			{
				// Check for our custom attribute
				var attrs = fi.GetCustomAttributes(typeof(StringValueAttribute), false);
				foreach (StringValueAttribute attr in attrs)
				{
					enumStringValue = GetStringValue(attr, parseExtraInfo);

					// Check for equality then select actual enum value.
					if (string.Compare(enumStringValue, stringValue, ignoreCase, CultureInfo.InvariantCulture) == 0)
					{
						output = Enum.Parse(type, fi.Name);
						break;
					}
				}
			}

			return output;
		}
		
		public static bool IsStringDefined(Type enumType, string stringValue)
		{
			return Parse(enumType, stringValue) != null;
		}
		
		public static bool IsStringDefined(Type enumType, string stringValue, bool ignoreCase)
		{
			return Parse(enumType, stringValue, ignoreCase) != null;
		}
		
		/// <summary>
		/// Stands in for a null member: empty description and no ExtraInfo.
		/// </summary>
		static readonly StringValueAttribute defaultStringAttribute = new StringValueAttribute(string.Empty) {ExtraInfo = null};
		
		#endregion
	}

	/// <summary>
	/// AllowMultiple lets a field carry several texts; GetAttribute uses only the first, while
	/// Parse checks them all.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class StringValueAttribute : System.ComponentModel.DescriptionAttribute
	{
		public object ExtraInfo { get; set; }
		public bool Obsolete { get; set; }

		public StringValueAttribute(string value)
			: base(value)
		{
		}
	}
}
