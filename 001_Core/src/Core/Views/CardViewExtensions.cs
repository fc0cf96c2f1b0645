using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// The parts every card view shares: the white card, its image and its action buttons. All
	/// bind to the card's view model ("Model.X").
	/// </summary>
	public static class CardViewExtensions
	{
		/// <summary>
		/// Sets the card's margin on the view and returns the white layout the card's parts go in.
		/// </summary>
		public static StackLayout CreateCardLayout (this BaseView view)
		{
			var card = new StackLayout {
				BackgroundColor = Color.White,
				Padding = 10,
				Spacing = 10
			};

			view.Padding = new Thickness (10, 5, 10, 5);
			view.Content = card;

			return card;
		}

		/// <summary>
		/// A card without an image shows none, rather than the placeholder.
		/// </summary>
		public static RemoteImage CreateCardImage (double width, double height)
		{
			var image = new RemoteImage {
				Placeholder = "placeholder.png",
				Aspect = Aspect.AspectFill,
				WidthRequest = width,
				HeightRequest = height,
				VerticalOptions = LayoutOptions.Start,
				BackgroundColor = Theme.Current.LightBackgroundColor
			};

			image.SetBinding (RemoteImage.UrlProperty, "Model.Image");
			image.SetBinding (VisualElement.IsVisibleProperty, "Model.Image", converter: new HasValueConverter ());

			return image;
		}

		/// <summary>
		/// Action1 and Action2 as buttons that hand their action to ActionHandler; each button
		/// hides while its action is missing, the row while both are.
		/// </summary>
		public static StackLayout CreateCardActions ()
		{
			var actions = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = 0,
				Spacing = 10
			};

			actions.Children.Add (ViewExtensions.CreateActionButton ("Model.Action1"));
			actions.Children.Add (ViewExtensions.CreateActionButton ("Model.Action2"));
			actions.SetBinding (VisualElement.IsVisibleProperty, "Model.HasActions");

			return actions;
		}
	}
}
