using System;
using System.Collections.Generic;

namespace Core
{
	/// <summary>
	/// Reads values of loosely typed data such as a deep-link session, falling back to a default
	/// when the key is missing or empty.
	/// </summary>
	public static class DictionaryExtensions
	{
		public static string GetStringOrDefault (this Dictionary<string, object> data, string key, string defaultValue)
		{
			object value;
			if (data.TryGetValue (key, out value) && value != null) {
				return value.ToString ();
			}

			return defaultValue;
		}

		public static DateTime GetDateTimeOrDefault (this Dictionary<string, object> data, string key, DateTime defaultValue)
		{
			DateTime date;
			if (DateTime.TryParse (data.GetStringOrDefault (key, null), out date)) {
				return date;
			}

			return defaultValue;
		}
	}
}
