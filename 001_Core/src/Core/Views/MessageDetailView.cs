/*
 * Lays out one message in a scrolling stack: the title, then the date, then the content in an HTML
 * label. All three are bound from the view model's Model.
 */
using Xamarin.Forms;

namespace Core.Views
{
    /// <summary>
    /// One message: its title, date and content.
    /// </summary>
    public class MessageDetailView : BaseView
    {
        public MessageDetailView()
        {
            var stackLayout = new StackLayout
            {
                Padding = 10,
                Spacing = 6
            };

            stackLayout.Children.Add(ViewExtensions.CreateLabel(null, "Model.Title", "TitleTextStyle", null));

            var dateLabel = ViewExtensions.CreateLabel(null, null, "SmallTextStyle", null);
            // "{0:d}" writes Model.Date in the short date pattern, dropping the time of day.
            dateLabel.SetBinding(Label.TextProperty, "Model.Date", stringFormat: "{0:d}");
            stackLayout.Children.Add(dateLabel);

            stackLayout.Children.Add(ViewExtensions.CreateHtmlLabel(null, "Model.Content"));

            Content = new ScrollView { Orientation = ScrollOrientation.Vertical, Content = stackLayout };
        }
    }
}
