/*
 * Turns a bound numeric rating into a five-character star string. The converter reads the bound
 * value as a double, and ToStars clamps it to 0..5, rounds it and pads with empty stars.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Shows a rating out of five as filled and empty stars, e.g. 3.6 as ★★★★☆.
	/// </summary>
	public class StarLabel : Label
	{
		public const int MaximumStars = 5;

		public StarLabel (string bindingPath)
		{
			TextColor = Theme.Current.PrimaryColor;
			this.SetBinding (TextProperty, bindingPath, converter: new StarsConverter ());
		}

		static string ToStars (double rating)
		{
			// Clamping comes before rounding: -1 gives no filled stars, 7 gives five, and 2.5
			// rounds away from zero to three.
			var filled = (int)Math.Round (Math.Max (0, Math.Min (MaximumStars, rating)), MidpointRounding.AwayFromZero);
			return new string ('★', filled) + new string ('☆', MaximumStars - filled);
		}

		class StarsConverter : IValueConverter
		{
			public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
			{
				if (value == null) {
					return null;
				}

				return ToStars (System.Convert.ToDouble (value, CultureInfo.InvariantCulture));
			}

			public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
			{
				throw new NotSupportedException ();
			}
		}
	}
}
