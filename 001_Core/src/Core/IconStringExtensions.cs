namespace Core
{
	public static class IconStringExtensions
	{
		/// <summary>
		/// Turns an icon key into its glyph of the "icons" font; a missing or unknown key gives an
		/// empty string.
		/// </summary>
		public static string ToIcon (this string key)
		{
			if (!key.HasValue ()) {
				return string.Empty;
			}

			return Icons.GetIcon (key);
		}
	}
}
