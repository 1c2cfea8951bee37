/*
 * Static helpers that pull one typed field out of a decoded JSON dictionary through its Get lookup
 * and fall back to the caller's default when the value has the wrong shape. Long and Int go
 * through LongNullable. Nested and the list helpers hand each sub-object or element to an
 * IDataMapper or converter.
 */
using System;
using Peldevio.Collections;

namespace Utils.Remote.Mapping
{
	/// <summary>
	/// Reads typed values out of decoded JSON, where objects are dictionaries, arrays are lists and
	/// integers are longs. A missing key, or a value of another type, gives the default.
	/// </summary>
	public static class Reader
	{
		public static string String (Dictionary<string, object> data, string key, string defaultValue)
		{
			return data.Get (key) as string ?? defaultValue;
		}

		public static bool Bool (Dictionary<string, object> data, string key, bool defaultValue)
		{
			return data.Get (key) is bool value ? value : defaultValue;
		}

		public static long Long (Dictionary<string, object> data, string key, long defaultValue)
		{
			// The default is widened to long? and so is never null here, so the ?? only unwraps
			// the result.
			return LongNullable (data, key, defaultValue) ?? defaultValue;
		}

		public static long? LongNullable (Dictionary<string, object> data, string key, long? defaultValue)
		{
			var value = data.Get (key);
			// A double is rounded by Convert.ToInt64 to the nearest integer with halves going to
			// even, so 2.5 gives 2 and 3.7 gives 4; a string such as "5" is not numeric here and
			// gives the default.
			return value is long || value is int || value is double ? Convert.ToInt64 (value) : defaultValue;
		}

		public static int Int (Dictionary<string, object> data, string key, int defaultValue)
		{
			// The long is cast with C#'s default unchecked arithmetic, so a value past int range
			// wraps: 2147483648 gives -2147483648.
			return (int)Long (data, key, defaultValue);
		}

		public static T Nested<T> (Dictionary<string, object> data, string key, IDataMapper<T> mapper, T defaultValue = default (T))
		{
			var nested = data.Get (key) as Dictionary<string, object>;
			// The mapper only ever sees a non-null dictionary; without a defaultValue a missing
			// object gives default(T).
			return nested == null ? defaultValue : mapper.Read (nested);
		}

		public static class Lists
		{
			public static List<string> String (Dictionary<string, object> data, string key, List<string> defaultValue)
			{
				// An element that is not a string becomes null, so the list keeps its length.
				return Of (data, key, defaultValue, item => item as string);
			}

			public static List<long> Long (Dictionary<string, object> data, string key, List<long> defaultValue)
			{
				// Unlike LongNullable, a null element gives 0 and a non-numeric string throws
				// instead of falling back.
				return Of (data, key, defaultValue, item => Convert.ToInt64 (item));
			}

			public static List<List<long>> ListOfLong (Dictionary<string, object> data, string key, List<List<long>> defaultValue)
			{
				// Every element must itself be a list, or the cast throws InvalidCastException.
				return Of (data, key, defaultValue, item => ((List<object>)item).ConvertAll (Convert.ToInt64));
			}

			public static List<T> OfType<T> (Dictionary<string, object> data, string key, IDataMapper<T> mapper)
			{
				// A missing key gives a fresh empty list; an element that is not a dictionary
				// throws.
				return Of (data, key, new List<T> (), item => mapper.Read ((Dictionary<string, object>)item));
			}

			private static List<T> Of<T> (Dictionary<string, object> data, string key, List<T> defaultValue, Func<object, T> convert)
			{
				var list = data.Get (key) as List<object>;
				// The default is returned as given, not copied, while ConvertAll always builds a
				// new list.
				return list == null ? defaultValue : list.ConvertAll (item => convert (item));
			}
		}
	}
}
