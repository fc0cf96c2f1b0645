using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// List row of a ListItem: its image on the left, title and subtitle beside it, and a
	/// disclosure mark on the right.
	/// </summary>
	public class ImageListViewCell : ViewCell
	{
		public ImageListViewCell ()
		{
			var grid = new Grid {
				Padding = new Thickness (6, 6, 10, 6),
				ColumnSpacing = 6,
				RowSpacing = 0,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			// The 60 wide image column plus the padding and spacing make the 72 unit separator
			// indent the lists use.
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = 60 });
			grid.ColumnDefinitions.Add (new ColumnDefinition ());
			grid.ColumnDefinitions.Add (new ColumnDefinition { Width = 20 });
			grid.RowDefinitions.Add (new RowDefinition ());
			grid.RowDefinitions.Add (new RowDefinition ());

			var image = new RemoteImage {
				WidthRequest = 60,
				HeightRequest = 60,
				Aspect = Aspect.AspectFill,
				Placeholder = "placeholder.png",
				VerticalOptions = LayoutOptions.Center
			};
			image.SetBinding (RemoteImage.UrlProperty, "Image");
			grid.AddView (image, 0, 0, 0, 2);

			var title = ViewExtensions.CreateLabel (null, "Title", null, null);
			title.VerticalOptions = LayoutOptions.End;
			title.LineBreakMode = LineBreakMode.TailTruncation;
			grid.AddView (title, 0, 1);

			var subTitle = ViewExtensions.CreateLabel (null, "SubTitle", "SmallTextStyle", null);
			subTitle.VerticalOptions = LayoutOptions.Start;
			subTitle.LineBreakMode = LineBreakMode.TailTruncation;
			grid.AddView (subTitle, 1, 1);

			grid.AddView (ViewExtensions.CreateDisclosure (), 0, 2, 0, 2);

			View = grid;
		}
	}
}
