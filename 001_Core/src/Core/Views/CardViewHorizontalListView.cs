/*
 * Builds a card whose Model.Items appear as fixed-width tiles in a horizontally scrolling row,
 * under the title, content and section title. Each tile's tap hands its item to the card model's
 * ItemCommand.
 */
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Card with a row of item tiles (image and title) that scrolls sideways; tapping a tile opens
	/// its item.
	/// </summary>
	public class CardViewHorizontalListView : BaseView
	{
		public CardViewHorizontalListView ()
		{
			var card = this.CreateCardLayout ();

			var items = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = 0,
				Spacing = 10
			};
			// The layout makes one tile from this template for each item in Model.Items. The
			// bindings inside are relative to that item.
			BindableLayout.SetItemTemplate (items, new DataTemplate (() => {
				var image = new RemoteImage {
					Placeholder = "placeholder.png",
					Aspect = Aspect.AspectFill,
					WidthRequest = 120,
					HeightRequest = 80,
					BackgroundColor = Theme.Current.LightBackgroundColor
				};
				// "Image" is the item's own image, not the card's Model.Image.
				image.SetBinding (RemoteImage.UrlProperty, "Image");

				var title = ViewExtensions.CreateLabel (null, "Title", "SmallTextStyle");

				var tile = new StackLayout {
					Padding = 0,
					Spacing = 5,
					WidthRequest = 120
				};
				tile.Children.Add (image);
				tile.Children.Add (title);

				var tap = new TapGestureRecognizer ();
				// The tap reaches back to the card's context for the command and passes the tile's
				// item as the parameter.
				tap.Tapped += (sender, e) => {
					(BindingContext as CardViewHorizontalListModel).ItemCommand.Execute (tile.BindingContext);
				};
				tile.GestureRecognizers.Add (tap);
				return tile;
			}));
			items.SetBinding (BindableLayout.ItemsSourceProperty, "Model.Items");

			// Without the scroll view, tiles 120 wide with 10 between them would be cut off once
			// they outgrow the card.
			var scrollView = new ScrollView {
				Orientation = ScrollOrientation.Horizontal,
				Content = items
			};

			card.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			card.Children.Add (ViewExtensions.CreateHtmlLabel (null, "Model.Content"));
			card.Children.Add (ViewExtensions.CreateLabel (null, "Model.SectionTitle", "SectionTitleStyle"));
			card.Children.Add (scrollView);
			card.Children.Add (CardViewExtensions.CreateCardActions ());
		}
	}
}
