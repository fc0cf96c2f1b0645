// Stand-in for Plugin.Geolocator (the phone's location service). The code only imports the namespace
// Plugin.Geolocator.Abstractions; nothing asks for a location.
namespace Plugin.Geolocator.Abstractions
{
    public interface IGeolocator
    {
    }
}
