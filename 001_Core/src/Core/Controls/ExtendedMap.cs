/*
 * Forwards each pin's Clicked to the map's PinClicked. A handler is attached as pins join the Pins
 * collection and detached as they leave. Both constructors subscribe to the collection, so a map
 * built with a region behaves the same.
 */
using System;
using System.Collections.Specialized;
using Glad.Api.Models;
using Xamarin.Forms.Maps;

namespace Core.Controls
{
	/// <summary>
	/// Map that reports a click on any of its pins through one PinClicked event, with the pin as
	/// sender.
	/// </summary>
	public class ExtendedMap : Map
	{
		public event EventHandler PinClicked;

		public ExtendedMap ()
		{
			((INotifyCollectionChanged)Pins).CollectionChanged += Pins_CollectionChanged;
		}

		public ExtendedMap (MapSpan region) : base (region)
		{
			((INotifyCollectionChanged)Pins).CollectionChanged += Pins_CollectionChanged;
		}

		MapZoomLevel _MapZoomLevel;
		public MapZoomLevel MapZoomLevel {
			get { return _MapZoomLevel; }
			set {
				if (_MapZoomLevel == value)
					return;

				_MapZoomLevel = value;
				// Setting an equal level returns early and raises no PropertyChanged.
				OnPropertyChanged ("MapZoomLevel");
			}
		}

		void Pins_CollectionChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null) {
				foreach (Pin pin in e.OldItems) {
					pin.Clicked -= Pin_Clicked;
				}
			}

			if (e.NewItems != null) {
				foreach (Pin pin in e.NewItems) {
					pin.Clicked += Pin_Clicked;
				}
			}
		}

		void Pin_Clicked (object sender, EventArgs e)
		{
			// The pin's EventArgs pass through unchanged; with no listener the click is dropped.
			PinClicked?.Invoke (sender, e);
		}
	}
}
