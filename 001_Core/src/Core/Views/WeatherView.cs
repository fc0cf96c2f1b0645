/*
 * Builds the weather page from the view model's Model. Currently feeds the large icon, the
 * temperature and the summary. Each item of Daily is drawn by a bindable-layout template as one
 * five-column grid. The icon labels take their glyph from the bound Icon value in the "icons"
 * font.
 */
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// The weather now (icon, temperature, summary) above one row per day (day, icon, summary,
	/// high and low).
	/// </summary>
	public class WeatherView : BaseView
	{
		public WeatherView ()
		{
			var icon = ViewExtensions.CreateIconLabel (Theme.Current.IconColor, "icons", null, "Model.Currently.Icon", null, 40);
			icon.VerticalOptions = LayoutOptions.Center;

			var temperature = new Label {
				FontSize = 40,
				VerticalOptions = LayoutOptions.Center
			};
			// "{0:0}°" rounds to a whole number, so 21.6 shows as 22°.
			temperature.SetBinding (Label.TextProperty, "Model.Currently.Temperature", stringFormat: "{0:0}°");

			var current = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = 0,
				Spacing = 10
			};
			current.Children.Add (icon);
			current.Children.Add (temperature);

			var days = new StackLayout {
				Padding = 0,
				Spacing = 5
			};
			// The template makes a new grid for each item of Model.Daily and binds it to that day.
			BindableLayout.SetItemTemplate (days, new DataTemplate (() => {
				var grid = new Grid { Padding = 0, ColumnSpacing = 10 };
				// The columns are 100 for the day, 30 for the icon, the rest for the summary, and
				// 50 each for the high and the low.
				grid.AddColumn (100);
				grid.AddColumn (30);
				grid.AddColumn ();
				grid.AddColumn (50);
				grid.AddColumn (50);

				var high = ViewExtensions.CreateLabel (null, null, "SmallTextStyle");
				high.SetBinding (Label.TextProperty, "TemperatureHigh", stringFormat: "{0:0}°");

				var low = ViewExtensions.CreateLabel (null, null, "SmallGrayTextStyle");
				low.SetBinding (Label.TextProperty, "TemperatureLow", stringFormat: "{0:0}°");

				grid.AddView (ViewExtensions.CreateLabel (null, "Day", "SmallTextStyle"), 0, 0);
				grid.AddView (ViewExtensions.CreateIconLabel (Theme.Current.IconColor, "icons", null, "Icon", null, 20), 0, 1);
				grid.AddView (ViewExtensions.CreateLabel (null, "Summary", "SmallTextStyle"), 0, 2);
				grid.AddView (high, 0, 3);
				grid.AddView (low, 0, 4);
				return grid;
			}));
			days.SetBinding (BindableLayout.ItemsSourceProperty, "Model.Daily");

			var stackLayout = new StackLayout {
				Padding = 10,
				Spacing = 10,
				BackgroundColor = Color.White,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			stackLayout.Children.Add (current);
			stackLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Currently.Summary", "TitleTextStyle"));
			stackLayout.Children.Add (new SeparatorView ());
			stackLayout.Children.Add (days);

			// The ScrollView lets a long Daily list scroll below the current conditions.
			Content = new ScrollView { Content = stackLayout };
		}
	}
}
