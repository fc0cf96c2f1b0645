using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Row of a gallery: Item1 and Item2 of a GalleryRowViewModel side by side, each a thumbnail
	/// with its title. Tapping one runs the gallery's ItemSelectedCommand with that Media.
	/// </summary>
	public class GalleryViewCell : ViewCell
	{
		public GalleryViewCell (object parentBindingContext)
		{
			var grid = new Grid {
				Padding = new Thickness (10, 5),
				ColumnSpacing = 10,
				RowSpacing = 0
			};

			grid.ColumnDefinitions.Add (new ColumnDefinition ());
			grid.ColumnDefinitions.Add (new ColumnDefinition ());
			grid.RowDefinitions.Add (new RowDefinition ());

			grid.AddView (CreateItemView ("Item1", parentBindingContext), 0, 0);
			grid.AddView (CreateItemView ("Item2", parentBindingContext), 0, 1);

			View = grid;
		}

		static View CreateItemView (string itemPath, object parentBindingContext)
		{
			var image = new RemoteImage {
				HeightRequest = 120,
				Aspect = Aspect.AspectFill,
				Placeholder = "placeholder.png"
			};
			image.SetBinding (RemoteImage.UrlProperty, itemPath + ".Thumbnail");

			var title = ViewExtensions.CreateLabel (null, itemPath + ".Title", "SmallTextStyle", null);
			title.LineBreakMode = LineBreakMode.TailTruncation;

			var itemView = new StackLayout {
				Padding = 0,
				Spacing = 4,
				Children = {
					image,
					title
				}
			};
			// The second place of the last row stays empty when the gallery has an odd count.
			itemView.SetBinding (VisualElement.IsVisibleProperty, itemPath, converter: new HasValueConverter ());

			// The command comes from the gallery's own context, the parameter from this row.
			var tap = new TapGestureRecognizer ();
			tap.SetBinding (TapGestureRecognizer.CommandProperty, new Binding ("ItemSelectedCommand", source: parentBindingContext));
			tap.SetBinding (TapGestureRecognizer.CommandParameterProperty, itemPath);
			itemView.GestureRecognizers.Add (tap);

			return itemView;
		}
	}
}
