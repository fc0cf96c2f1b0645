using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Card for a rental unit: the image beside the title, the unit's detail line and the content.
	/// </summary>
	public class CardViewUnit : BaseView
	{
		public CardViewUnit ()
		{
			var card = this.CreateCardLayout ();

			var text = new StackLayout {
				Padding = 0,
				Spacing = 5,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			text.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			text.Children.Add (ViewExtensions.CreateLabel (null, "Model.UnitDetail", "SmallTextStyle"));
			text.Children.Add (ViewExtensions.CreateHtmlLabel (null, "Model.Content"));

			var row = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = 0,
				Spacing = 10
			};
			row.Children.Add (CardViewExtensions.CreateCardImage (100, 100));
			row.Children.Add (text);

			card.Children.Add (row);
			card.Children.Add (CardViewExtensions.CreateCardActions ());
		}
	}
}
