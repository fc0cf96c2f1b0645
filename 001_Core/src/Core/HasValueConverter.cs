using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Core
{
	/// <summary>
	/// True when there is something to show: not null, a string that is not blank, a collection
	/// that is not empty.
	/// </summary>
	public class HasValueConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is string) {
				return !string.IsNullOrWhiteSpace ((string)value);
			}

			if (value is ICollection) {
				return ((ICollection)value).Count > 0;
			}

			return value != null;
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// One-way converter; binding back to the source is not supported.
			throw new NotSupportedException ();
		}
	}
}
