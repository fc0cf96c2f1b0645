/*
 * Lays out one walkthrough page. A 120-high image row sits above a white stack that holds a title
 * and an HTML body. The image and both labels bind to CurrentPage of the binding context.
 */
using Xamarin.Forms;
using Glad.Api.Models;


namespace Core.Views
{
	public class WalkthroughItemView:BaseView
	{
		public WalkthroughItemView ()
		{

			// The first row is fixed at 120 and the second takes the rest, with 30 between them.
			var grid = new Grid () {
				RowDefinitions = {
					new RowDefinition { Height = 120 },
					new RowDefinition {}
				},
				ColumnDefinitions = { new ColumnDefinition (){ } },
				Padding = 0,
				RowSpacing = 30
			};

			var container = new Grid {
				HeightRequest = 120,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Padding = 0
			};

			var image = new RemoteImage {
				Placeholder = "placeholder.png",
				HeightRequest = 120,
				Aspect = Aspect.AspectFill,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
			};

			// The image URL comes from CurrentPage.Thumb, and placeholder.png is set as the
			// placeholder.
			image.SetBinding (RemoteImage.UrlProperty, "CurrentPage.Thumb");


			container.Children.Add (image);

			grid.AddView (container, 0, 0);


			var headerStack = new StackLayout {
				Padding = 30,
				Spacing = 30,
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions =  LayoutOptions.FillAndExpand
			};

			// The label binds to CurrentPage.Title and uses the style name TitleTextStyle.
			var titleLabel = ViewExtensions.CreateLabel (null, "CurrentPage.Title", "TitleTextStyle", null);
			titleLabel.VerticalOptions = LayoutOptions.FillAndExpand;
			titleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
			headerStack.Children.Add (titleLabel);

			// The body is bound to CurrentPage.Body and shown through an HTML label with the
			// HtmlTextStyle style.
			var labelIntro = ViewExtensions.CreateHtmlLabel (null, "CurrentPage.Body", "HtmlTextStyle");

			labelIntro.VerticalOptions =  LayoutOptions.FillAndExpand;
			labelIntro.HorizontalOptions = LayoutOptions.CenterAndExpand;
			headerStack.Children.Add (labelIntro);
			grid.AddView (headerStack, 1, 0);

			this.Content = grid;

		}
	}
}
