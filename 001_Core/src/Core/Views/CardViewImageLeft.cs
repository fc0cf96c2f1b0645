/*
 * Lays out a card with a square image beside a column of title and content, and the action row
 * below. The protected constructor takes the side and size of the image, so subclasses change only
 * those two.
 */
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Card with the image beside the title and content; the right-image and small cards use the
	/// same layout.
	/// </summary>
	public class CardViewImageLeft : BaseView
	{
		public CardViewImageLeft () : this (false, 100)
		{
		}

		/// <summary>
		/// imageSize sets both sides, so the image is always square.
		/// </summary>
		protected CardViewImageLeft (bool imageOnRight, double imageSize)
		{
			var card = this.CreateCardLayout ();

			var image = CardViewExtensions.CreateCardImage (imageSize, imageSize);

			var text = new StackLayout {
				Padding = 0,
				Spacing = 5,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			text.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			text.Children.Add (ViewExtensions.CreateHtmlLabel (null, "Model.Content"));

			var row = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = 0,
				Spacing = 10
			};

			// Only the order in the row changes. The text column fills and expands, so it takes
			// whatever width the image leaves.
			if (imageOnRight) {
				row.Children.Add (text);
				row.Children.Add (image);
			} else {
				row.Children.Add (image);
				row.Children.Add (text);
			}

			card.Children.Add (row);
			card.Children.Add (CardViewExtensions.CreateCardActions ());
		}
	}
}
