/*
 * String helpers for a null-or-empty test, tag stripping, wrapping HTML in a page styled with the
 * current theme font, and uppercasing that tolerates null.
 */
using System;
using System.Text.RegularExpressions;

namespace Core
{
	public static class StringExtensions
	{
		public static bool HasValue(this string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				return true;
			}

			return false;
		}

		public static string ToPlainText(this string html)
		{
			// Breaks become newlines first; the tag regex below would otherwise erase them.
			html = html.Replace("<br/>", "\n");
			return Regex.Replace(html, @"<[^>]*>", string.Empty);
		}

		public static string FormatHtml(this string html)
		{
			return string.Format("<html><body style='font-family:{1}; font-size:14px'>{0}</body></html>", html, Theme.Current.FontFamily);
		}

		public static string ToSafeUpper (this string value)
		{
			if (value.HasValue ()) {
				return value.ToUpper ();
			}
			return value;
		}
	}
}
