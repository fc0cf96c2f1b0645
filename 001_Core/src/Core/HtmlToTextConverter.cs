/*
 * One-way Xamarin.Forms binding converter that turns string values into plain text with
 * ToPlainText; any other value, including null, passes through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Core
{
    public class HtmlToTextConverter : IValueConverter
    {
        public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
        {
            var valueString = value is string ? value.ToSafeString () : null;

            // The exact type check limits conversion to strings, so valueString is non-null
            // whenever it is used here.
            if (value != null && value.GetType () == typeof(string))
            {
                return valueString.ToPlainText ();
            }

            return value;
        }

        public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; reverse conversion always throws.
            throw new NotSupportedException ();
        }
    }
}
