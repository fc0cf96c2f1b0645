using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Card with a wide image, the title and a titled list of items; tapping an item opens it.
	/// </summary>
	public class CardViewImageTopList : BaseView
	{
		public CardViewImageTopList ()
		{
			var card = this.CreateCardLayout ();

			var image = CardViewExtensions.CreateCardImage (-1, 160);
			image.HorizontalOptions = LayoutOptions.FillAndExpand;

			var items = new StackLayout {
				Padding = 0,
				Spacing = 2
			};
			// Bound rather than built once, so a remote card's items replace the placeholder's.
			BindableLayout.SetItemTemplate (items, new DataTemplate (() => {
				var item = new SimpleListItemView ();
				var tap = new TapGestureRecognizer ();
				tap.Tapped += (sender, e) => {
					(BindingContext as CardViewImageTopListModel).ItemCommand.Execute (item.BindingContext);
				};
				item.GestureRecognizers.Add (tap);
				return item;
			}));
			items.SetBinding (BindableLayout.ItemsSourceProperty, "Model.Items");

			card.Children.Add (image);
			card.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			card.Children.Add (ViewExtensions.CreateHtmlLabel (null, "Model.Content"));
			card.Children.Add (ViewExtensions.CreateLabel (null, "Model.SectionTitle", "SectionTitleStyle"));
			card.Children.Add (items);
			card.Children.Add (CardViewExtensions.CreateCardActions ());
		}
	}
}
