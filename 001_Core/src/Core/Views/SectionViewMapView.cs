using Core.Controls;
using Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Core.Views
{
	/// <summary>
	/// A section's small map of one point; tapping the map or its pin opens the full map.
	/// </summary>
	public class SectionViewMapView : BaseView
	{
		public SectionViewMapView ()
		{
		}

		/// <summary>
		/// The map is made here, as its region comes from the descriptor.
		/// </summary>
		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			var vm = BindingContext as SectionViewMapViewModel;

			if (vm != null) {
				var point = vm.Model.Point;
				var position = new Position (point.Lat, point.Lng);

				// The small map only shows where the point is; taps go to the layout around it.
				var map = new ExtendedMap (MapSpan.FromCenterAndRadius (position, Distance.FromMiles (vm.Model.MapZoomLevel.Miles))) {
					MapZoomLevel = vm.Model.MapZoomLevel,
					HeightRequest = 160,
					InputTransparent = true
				};
				map.Pins.Add (new Pin {
					Position = position,
					Label = point.Title ?? string.Empty,
					Address = point.Subtitle ?? string.Empty
				});
				map.PinClicked += (sender, e) => vm.MapCommand.Execute (null);

				var stackLayout = new StackLayout {
					Padding = 10,
					Spacing = 10
				};
				stackLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "SectionTitleStyle"));
				stackLayout.Children.Add (map);
				stackLayout.SetTapCommand ("MapCommand");

				Content = stackLayout;
			}
		}
	}
}
