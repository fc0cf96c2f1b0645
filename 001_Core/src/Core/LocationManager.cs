namespace Core
{
	/// <summary>
	/// Held by App.Location; nothing asks it for a location.
	/// </summary>
	public class LocationManager
	{
		public LocationManager ()
		{
		}
	}
}
