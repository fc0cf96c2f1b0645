namespace Core
{
	/// <summary>
	/// Held by App.Location; nothing asks it for a location yet.
	/// </summary>
	public class LocationManager
	{
		public LocationManager ()
		{
		}
	}
}
