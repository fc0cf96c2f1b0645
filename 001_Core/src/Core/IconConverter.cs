using System;
using System.Globalization;
using Xamarin.Forms;

namespace Core
{
	/// <summary>
	/// Turns a bound icon key into its glyph of the "icons" font.
	/// </summary>
	public class IconConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			return (value as string).ToIcon ();
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// One-way converter; binding back to the source is not supported.
			throw new NotSupportedException ();
		}
	}
}
