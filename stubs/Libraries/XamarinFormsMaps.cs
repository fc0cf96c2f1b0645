// Stand-in for Xamarin.Forms.Maps (the platform map control): Map, Pin, Position, MapSpan and Distance
// as plain Xamarin.Forms objects. There is no map renderer; the stand-in screen lists the pins and
// raises a pin's Clicked through SendClicked.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        const double MetersPerMile = 1609.344;

        public Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }

        public double Miles { get { return Meters / MetersPerMile; } }

        public static Distance FromMiles(double miles)
        {
            return new Distance(miles * MetersPerMile);
        }
    }

    public class MapSpan
    {
        MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }
        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            return new MapSpan(center, radius);
        }
    }

    public class Pin
    {
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }

        public event EventHandler Clicked;

        /// <summary>
        /// What a tap on the pin's marker does on a phone.
        /// </summary>
        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Map : View
    {
        readonly ObservableCollection<Pin> pins = new ObservableCollection<Pin>();

        public Map()
        {
        }

        public Map(MapSpan region)
        {
            VisibleRegion = region;
        }

        /// <summary>
        /// The span the map was opened at (nothing moves it without a renderer); null for Map().
        /// </summary>
        public MapSpan VisibleRegion { get; private set; }

        public bool IsShowingUser { get; set; }

        /// <summary>
        /// An ObservableCollection&lt;Pin&gt;: cast to INotifyCollectionChanged to follow added pins.
        /// </summary>
        public IList<Pin> Pins { get { return pins; } }
    }
}
