namespace Core
{
	public static class ObjectExtensions
	{
		/// <summary>
		/// Null becomes an empty string instead of throwing.
		/// </summary>
		public static string ToSafeString (this object value)
		{
			if (value == null) {
				return string.Empty;
			}

			return value.ToString ();
		}
	}
}
