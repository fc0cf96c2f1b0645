/*
 * Builds the walkthrough screen: a scrollable WalkthroughItemView above a 40-high footer that
 * holds a button bound to StartCommand. It sets a dark status bar and a light background, which
 * ViewPage copies onto its page after creating the view. Every change of binding context is passed
 * on to the item view. CreateWelcomeView builds the same layout as WalkthroughItemView, and it
 * also binds an image tap to VideoCommand.
 */
using Xamarin.Forms;
using Glad.Api.Models;


namespace Core.Views
{
	public class WalkthroughView:BaseView
	{
		/// <summary>
		/// The item view is kept in a field so the binding context handler can reach it.
		/// </summary>
		WalkthroughItemView welcome;
		public WalkthroughView ()
		{
			// ViewPage reads UseDarkStatusBar and PageBackgroundColor from this view when it hosts
			// it.
			this.UseDarkStatusBar = true;

			this.PageBackgroundColor = Theme.Current.LightBackgroundColor;

			var scroll = new ScrollView{ VerticalOptions = LayoutOptions.FillAndExpand, Orientation = ScrollOrientation.Vertical };
			welcome = new WalkthroughItemView ();

			scroll.Content = welcome;

			// The top padding of 30 pushes all the content down from the top edge.
			this.Padding = new Thickness (0, 30, 0, 0);

			var container = new StackLayout {
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = 0,
				Spacing = 0
			};


			// The footer is aligned to the end and has a fixed height of 40, so it stays below the
			// scroll view, which fills the remaining space.
			var footer = new StackLayout { VerticalOptions = LayoutOptions.End, Padding = 0, Spacing = 0, HeightRequest = 40 };
			// The button takes the command path StartCommand.
			footer.Children.Add (new BottomButtonView("StartCommand", null));
			container.Children.Add (scroll);
			container.Children.Add (footer);

			this.Content = container;

		}




		/// <summary>
		/// Builds the same two-row layout as WalkthroughItemView, bound to CurrentPage, and returns
		/// it as a plain view.
		/// </summary>
		private Xamarin.Forms.View CreateWelcomeView ()
		{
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

			image.SetBinding (RemoteImage.UrlProperty, "CurrentPage.Thumb");


			// A tap on the image is bound to VideoCommand of the binding context.
			image.SetTapCommand("VideoCommand");
			container.Children.Add (image);

			grid.AddView (container, 0, 0);


			var headerStack = new StackLayout {
				Padding = 30,
				Spacing = 30,
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions =  LayoutOptions.FillAndExpand
			};

			var titleLabel = ViewExtensions.CreateLabel (null, "CurrentPage.Title", "TitleTextStyle", null);
			titleLabel.VerticalOptions = LayoutOptions.FillAndExpand;
			titleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
			headerStack.Children.Add (titleLabel);

			var labelIntro = ViewExtensions.CreateHtmlLabel (null, "CurrentPage.Body", "HtmlTextStyle");

			labelIntro.VerticalOptions =  LayoutOptions.FillAndExpand;
			labelIntro.HorizontalOptions = LayoutOptions.CenterAndExpand;
			headerStack.Children.Add (labelIntro);
			grid.AddView (headerStack, 1, 0);


			return grid;
		}


		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();
			// The item view is given the same context on every change, so its CurrentPage bindings
			// resolve against this view's model.
			this.welcome.BindingContext = this.BindingContext;
		}

	}
}
