using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Card with a wide image above the title, a line of left and right details, and the content.
	/// </summary>
	public class CardViewImageTop : BaseView
	{
		public CardViewImageTop ()
		{
			var card = this.CreateCardLayout ();

			var image = CardViewExtensions.CreateCardImage (-1, 160);
			image.HorizontalOptions = LayoutOptions.FillAndExpand;

			var details = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = 0,
				Spacing = 10
			};
			details.Children.Add (ViewExtensions.CreateLabel (null, "Model.LeftDetail", "SmallTextStyle"));
			details.Children.Add (ViewExtensions.CreateLabel (null, "Model.RightDetail", "SmallTextStyle").SetHorizontalOptions (LayoutOptions.EndAndExpand));

			card.Children.Add (image);
			card.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			card.Children.Add (details);
			card.Children.Add (ViewExtensions.CreateHtmlLabel (null, "Model.Content"));
			card.Children.Add (CardViewExtensions.CreateCardActions ());
		}
	}
}
