/*
 * A pull-to-refresh list of messages with fixed-height rows, each drawn by MessageViewCell. The
 * list binds Model.Messages, SelectedItem, RefreshCommand and IsRefreshing on the view model, and
 * each cell binds IsRead, Title, Date and Preview on one message. RowHeight is shared, so the
 * cell's three-row grid must fit the list's row.
 */
using Xamarin.Forms;

namespace Core.Views
{
    /// <summary>
    /// The stay's messages, unread ones marked, with pull to refresh.
    /// </summary>
    public class MessageListView : BaseView
    {
        public MessageListView()
        {
            var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, Padding = 0 };

            // HasUnevenRows is false, so every row gets MessageViewCell.RowHeight and the cell's
            // grid has to fit inside it.
            var listView = new ExtendedListView
            {
                RowHeight = MessageViewCell.RowHeight,
                HasUnevenRows = false,
                BackgroundColor = Color.White,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Theme.Current.BorderColor,
                IsPullToRefreshEnabled = true,
                ItemTemplate = new DataTemplate(typeof(MessageViewCell))
            };

            listView.SetBinding(ListView.ItemsSourceProperty, "Model.Messages");
            // TwoWay so MessageListViewModel opens the picked message and then clears the
            // selection.
            listView.SetBinding(ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);
            // Pulling runs RefreshCommand and sets IsRefreshing; the spinner stays until the view
            // model sets IsRefreshing back to false.
            listView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            listView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");

            grid.Children.Add(listView);

            Content = grid;
        }
    }

    /// <summary>
    /// One message: a dot and a bold title while unread, the date, and the first words.
    /// </summary>
    public class MessageViewCell : ViewCell
    {
        /// <summary>
        /// Serves as the list's fixed row height as well as the cell's, so changing it resizes
        /// both.
        /// </summary>
        public static readonly int RowHeight = 72;

        public MessageViewCell()
        {
            var grid = new Grid
            {
                Padding = new Thickness(10.0, 6.0, 10.0, 6.0),
                RowSpacing = 0.0,
                ColumnSpacing = 6.0
            };

            // A 14 wide column for the unread dot, the text, and the 20 wide disclosure.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 14.0 });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 20.0 });
            // The fixed rows take 22 and 18. In a 72 row with 6 of padding above and 6 below, the
            // star row gets 72 - 12 - 40 = 20 for the preview.
            grid.RowDefinitions.Add(new RowDefinition { Height = 22.0 });
            grid.RowDefinitions.Add(new RowDefinition { Height = 18.0 });
            grid.RowDefinitions.Add(new RowDefinition());

            var unreadLabel = ViewExtensions.CreateLabel("●", null, null, null);
            unreadLabel.TextColor = Theme.Current.PrimaryColor;
            unreadLabel.VerticalOptions = LayoutOptions.Center;
            // InverseBoolConverter flips IsRead, so the dot shows only while the message is
            // unread.
            unreadLabel.SetBinding(Label.IsVisibleProperty, "IsRead", converter: new InverseBoolConverter());
            grid.AddView(unreadLabel, 0, 0);

            var titleLabel = ViewExtensions.CreateLabel(null, "Title", null, null);
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
            // Bold only while IsRead is false; once it turns true, the trigger's setter is undone
            // and the label's own font attributes return.
            var unreadTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsRead"),
                Value = false
            };
            unreadTrigger.Setters.Add(Label.FontAttributesProperty, FontAttributes.Bold);
            titleLabel.Triggers.Add(unreadTrigger);
            // Title, date and preview fill the middle column's three rows from top to bottom.
            grid.AddView(titleLabel, 0, 1);

            var dateLabel = ViewExtensions.CreateLabel(null, null, "SmallTextStyle", null);
            dateLabel.SetBinding(Label.TextProperty, "Date", stringFormat: "{0:d}");
            grid.AddView(dateLabel, 1, 1);

            var previewLabel = ViewExtensions.CreateLabel(null, "Preview", "SmallTextStyle", null);
            previewLabel.LineBreakMode = LineBreakMode.TailTruncation;
            grid.AddView(previewLabel, 2, 1);

            var disclosure = ViewExtensions.CreateIconLabel(Color.FromHex("#999999"), "FontAwesome", FontAwesome.AngleRight, fontSize: 26d);
            disclosure.VerticalOptions = LayoutOptions.CenterAndExpand;
            disclosure.HorizontalOptions = LayoutOptions.End;
            // The disclosure spans all three rows of the 20 wide right column and is centred
            // vertically.
            grid.AddView(disclosure, 0, 2, 0, 3);

            View = grid;
        }
    }
}
