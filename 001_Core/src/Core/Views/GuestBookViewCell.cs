/*
 * Defines a fixed 80 high list cell whose content is a grid for one guest book item. The grid
 * shows a remote thumbnail, first name, time frame and star rating, plus a disclosure marker at
 * the right. The image and labels bind to ImagePath, FirstName, TimeFrame and OverallRating on
 * each row's binding context.
 */
namespace Core.Views
{
    using Xamarin.Forms;

    public class GuestBookViewCell : ExtendedViewCell
    {
        /// <summary>
        /// One value shared by every cell instance; the constructor sets Height from it.
        /// </summary>
        public static readonly int RowHeight = 80;

        public GuestBookViewCell()
        {
            this.Height = RowHeight;

            this.View = new GuestBookItemView();
        }
    }

    /// <summary>
    /// Grid of three columns (60 image, flexible text, 20 disclosure) and four
    /// rows (10, 20, 20, rest).
    /// </summary>
    public class GuestBookItemView : Grid
    {
        public GuestBookItemView()
        {
            this.Padding = new Thickness(10.0, 0.0, 10.0, 0.0);

            this.RowSpacing = 0.0;
            this.ColumnSpacing = 6.0;

            this.ColumnDefinitions.Add(new ColumnDefinition { Width = 60.0 });
            this.ColumnDefinitions.Add(new ColumnDefinition());
            this.ColumnDefinitions.Add(new ColumnDefinition { Width = 20.0 });

            // The 10 unit first row is a top gap; the image and the text rows start below it.
            this.RowDefinitions.Add(new RowDefinition { Height = 10.0 } );
            this.RowDefinitions.Add(new RowDefinition { Height = 20.0 });
            this.RowDefinitions.Add(new RowDefinition { Height = 20.0 });
            // The last row takes what is left. If the grid fills the 80 high cell, that row gets
            // about 30, so rows 1 to 3 give the 60 high image about 70.
            this.RowDefinitions.Add(new RowDefinition());

            var image = new RemoteImage 
            { 
                WidthRequest = 60.0,
                HeightRequest = 60.0,
                Placeholder = "placeholder.png",
                VerticalOptions = LayoutOptions.Start 
            };
            image.SetBinding(RemoteImage.UrlProperty, "ImagePath");
            // Image placed in column 0, row 1, spanning three rows.
            this.AddView(image, 1, 0, 0, 3);

            // Name, time frame and rating fill rows 1 to 3 of the flexible middle column, beside
            // the image.
            var nameLabel = Core.ViewExtensions.CreateLabel(null, "FirstName", "SmallTextStyle", null);
            nameLabel.VerticalOptions = LayoutOptions.Start;
            this.AddView(nameLabel, 1, 1, 0, 0);

            var dateLabel = Core.ViewExtensions.CreateLabel(null, "TimeFrame", "SmallTextStyle", null);
            dateLabel.VerticalOptions = LayoutOptions.Start;
            this.AddView(dateLabel, 2, 1, 0, 0);

            var starLabel = new StarLabel("OverallRating");
            starLabel.VerticalOptions = LayoutOptions.Start;
            this.AddView(starLabel, 3, 1, 0, 0);

            // The disclosure spans all four rows of the 20 wide last column.
            this.AddView(Core.ViewExtensions.CreateDisclosure(), 0, 2, 0, 4);
        }
    }
}
