/*
 * This binding converter upper-cases strings through ToSafeUpper. Values that are not strings
 * reach ToSafeUpper as null, and ConvertBack throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Core
{
	public class UppercaseConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			return (value as string).ToSafeUpper ();
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ();
		}
	}
}
