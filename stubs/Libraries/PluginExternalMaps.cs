// Stand-in for Plugin.ExternalMaps (hands a place over to the phone's maps app): the hand-off is shown
// on standard output.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Plugin.ExternalMaps.Abstractions
{
    public enum NavigationType
    {
        Default,
        Walking,
        Driving
    }

    public interface IExternalMaps
    {
        Task<bool> NavigateTo(string name, double latitude, double longitude, NavigationType navigationType = NavigationType.Default);
    }
}

namespace Plugin.ExternalMaps
{
    using Plugin.ExternalMaps.Abstractions;

    public class ExternalMapsImplementation : IExternalMaps
    {
        /// <summary>
        /// Writes the hand-off to standard output and always returns true, where the real plugin
        /// opens the phone's maps app.
        /// </summary>
        public Task<bool> NavigateTo(string name, double latitude, double longitude, NavigationType navigationType = NavigationType.Default)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "opening maps: {0} ({1}, {2}) {3}", name, latitude, longitude, navigationType));
            return Task.FromResult(true);
        }
    }

    public static class CrossExternalMaps
    {
        static readonly IExternalMaps current = new ExternalMapsImplementation();

        public static IExternalMaps Current { get { return current; } }
    }
}
