/*
 * Builds a map screen from the bound MapViewModel, rebuilding it whenever the binding context
 * changes. Each rebuild drops the old pins and selection, builds a bottom info panel, centres a
 * map and adds one pin per map point. A pin-to-point dictionary links map markers back to their
 * data. SelectPin alone fills the panel, records the selection and slides the panel into view.
 * Tapping the panel text runs the selected point's own action, and tapping the round car button
 * runs an external map action for that point, both through HandleAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime;
using System.Threading.Tasks;
using Xamarin.Forms;

using Glad.Api.Models;
using Glad.Api.Models.Actions;

using Core.ViewModels;
using Core.Controls;
using Core.Helpers;

using Core.Views;
using Core;
using Xamarin.Forms.Maps;

namespace Core.Views
{
    public class MapView : BaseView
    {
		/// <summary>
		/// Links each pin on the current map back to the map point it was built from, so a tapped
		/// pin resolves to its data and action.
		/// </summary>
		Dictionary<Xamarin.Forms.Maps.Pin, MapPoint> points;

		Grid infoView;
		Label infoTitle, infoAddress;
		StackLayout infoStack;
		/// <summary>
		/// Current selection, set together in SelectPin and read by the panel's tap handlers.
		/// </summary>
		Pin selectedPin;
		MapPoint selectedPoint;

        public MapView()
        {
			this.points = new Dictionary<Pin, MapPoint> ();
        }

        protected async override void OnBindingContextChanged()
        {
			base.OnBindingContextChanged();

			// Clears state from a previous binding context, since the whole content is rebuilt
			// below and old pins must not resolve to stale points.
			this.points.Clear ();
			this.selectedPin = null;
			this.selectedPoint = null;

			this.infoView = new Grid () {
				VerticalOptions = LayoutOptions.End,
				IsVisible = true,
				BackgroundColor = Color.White.MultiplyAlpha(0.95),
				Padding = 0d,
				HeightRequest = 80
			};

			this.infoView.ColumnDefinitions.Add (new ColumnDefinition ());
			// The first column takes the remaining width for the text, and the second is fixed at
			// 80 to hold the 60-wide round button.
			this.infoView.ColumnDefinitions.Add (new ColumnDefinition () { Width = 80 });

			this.infoView.RowDefinitions.Add (new RowDefinition () { Height = 80 });

			this.infoTitle = ViewExtensions.CreateLabel (null, null, "TitleTextStyle", null);
			this.infoTitle.FontSize = 14;

			this.infoAddress = ViewExtensions.CreateLabel (null);
			this.infoAddress.FontSize = 12;

			this.infoStack = new StackLayout () {
				Padding = new Thickness (10, 10, 0, 0),
			};

			var titleTap = new TapGestureRecognizer ();
			titleTap.Tapped += async (sender, e) => {
				// Runs whatever action the selected point carries; HandleAction skips a null
				// action.
				await HandleAction(this.selectedPoint.Action);
			};
			this.infoStack.GestureRecognizers.Add (titleTap);

			this.infoStack.Children.Add (this.infoTitle);
			this.infoStack.Children.Add (this.infoAddress);

			this.infoView.AddView (
				infoStack,
				column: 0, 
				row: 0,
				columnSpan: 0, 
				rowSpan: 0
			);

			var button = new RoundedContentView () {
				BackgroundColor = Theme.Current.NavigationBgColor,
				WidthRequest = 60,
				HeightRequest = 60,
				MinimumHeightRequest = 60,
				MinimumWidthRequest = 60,
				CornerRadius = 30,
				Padding = 0,
				IsVisible = true,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.Center
			};

			var carIcon = ViewExtensions.CreateIconLabel (Color.White, "FontAwesome", Core.FontAwesome.Car, null, null, 20);
			carIcon.VerticalOptions = LayoutOptions.Center;
			carIcon.HorizontalOptions = LayoutOptions.Center;
			carIcon.FontSize = 26;
			button.Content = carIcon;

			var carTap = new TapGestureRecognizer ();
			// Builds the external map action from the selection at tap time, so it follows
			// whichever pin is selected later.
			carTap.Tapped += async (sender, e) => {
				await HandleAction (new ExternalMapAction () {
					Point = this.selectedPoint
				});
			};
			button.GestureRecognizers.Add(carTap);

			this.infoView.AddView (button,
				column: 1,
				row: 0,
				columnSpan: 0, 
				rowSpan: 0
			);

			var vm = BindingContext as MapViewModel;

			if (BindingContext != null)
            {
				MapSpan span;
				ExtendedMap map = null;
				// The descriptor's own centre wins, then the first point, otherwise the map's
				// default view; in both spanned cases the radius comes from the zoom level in
				// miles.
				if(vm.Model.Center != null) {
					span = MapSpan.FromCenterAndRadius (new Position (vm.Model.Center.Lat,vm.Model.Center.Lng), Distance.FromMiles (vm.Model.MapZoomLevel.Miles));
					map = new ExtendedMap (span);
				}
				else if(vm.Model.Points != null && vm.Model.Points.Any()){
					var point = vm.Model.Points.FirstOrDefault ();
					span = MapSpan.FromCenterAndRadius (new Position (point.Lat,point.Lng), Distance.FromMiles (vm.Model.MapZoomLevel.Miles));
					map = new ExtendedMap (span);
				}
				else {
					map = new ExtendedMap();
				}

				map.MapZoomLevel = vm.Model.MapZoomLevel;
				map.IsShowingUser = true;
                map.VerticalOptions = LayoutOptions.FillAndExpand;

                //Add pins
				map.PinClicked += Pin_Clicked;
				// A null point list yields a map with no pins.
				foreach (var item in vm.Model.Points ?? new MapPoint[0])
				{
					var pin = new Pin
					{
						Position = new Position(item.Lat, item.Lng),
						Label = item.Title ?? string.Empty,
						Address = item.Subtitle ?? string.Empty
					};
					pin.Clicked += Pin_Clicked;
					map.Pins.Add (pin);

					// A pin already in the dictionary keeps its first point.
					if (!this.points.ContainsKey (pin)) {
						this.points.Add (pin, item);
					}
				}

				// With exactly one point, that point is selected at once, so the panel opens on
				// load without a tap.
				if (this.points.Count == 1) {
					await SelectPin(this.points.ElementAt(0).Key);
				}

                // The map fills the parent, and the panel's top sits 90 units above the bottom
                // edge; for a 600-high parent that is 510.
                this.Content = new RelativeLayout()
                {
                    Padding = 0,
                    Children =
                        {
                            {
							map, 
								Constraint.RelativeToParent (p => 0),
                                Constraint.RelativeToParent (p => 0),
                                Constraint.RelativeToParent (p => p.Width),
								Constraint.RelativeToParent (p => p.Height)
                            },
                            {
							this.infoView,
								Constraint.RelativeToParent (p => 0 ), 
								Constraint.RelativeToParent (p => p.Height - 90), 
								Constraint.RelativeToParent (p => p.Width), 
								Constraint.RelativeToParent (p =>  p.Height)
                            }
                        }
				};

				// With no selection, the 90-unit downward shift moves the panel's top to the
				// bottom edge (510 + 90 = 600), hiding it until SlideUp resets the offset to 0.
				if (this.selectedPin == null) {
					this.infoView.TranslationY = 90;
				}
            }
        }

        async void Pin_Clicked(object sender, EventArgs e)
        {
            var pin = (Pin)sender;
			await SelectPin (pin);
        }

		async Task HandleAction(BaseAction action){
			if (action != null) {
				// The bound view model is passed as context; it is null when the binding context
				// is not a ViewModel.
				await ActionHandler.HandleAction (action, BindingContext as ViewModel);
			}
		}

		async Task SelectPin(Pin pin){
			// The pin must belong to the current map, because the dictionary indexer throws
			// KeyNotFoundException for an unknown pin.
			var point = this.points[pin];
			this.infoTitle.Text = pin.Label;
			this.infoAddress.Text = pin.Address;
			this.selectedPin = pin;
			this.selectedPoint = point;
			await SlideUp ();
		}

		/// <summary>
		/// Shows the panel by clearing its downward offset, and completes without awaiting
		/// anything.
		/// </summary>
		async Task SlideUp(){
			this.infoView.TranslationY = 0;
		}


    }
}
