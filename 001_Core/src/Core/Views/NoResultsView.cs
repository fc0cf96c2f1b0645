/*
 * Shows an input-transparent no results message whose title and subtitle bind to Model.NoResults
 * on the binding context.
 */
namespace Core.Views
{
    using Xamarin.Forms;

    public class NoResultsView : ContentView
    {
        public NoResultsView(double defaultHeight = 0)
        {
            this.InputTransparent = true;

            var stackLayout = new StackLayout 
            { 
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = 10.0
            };

            stackLayout.Children.Add(Core.ViewExtensions.CreateLabel(null, "Model.NoResults.Title", "TitleTextStyle", null));
            stackLayout.Children.Add(Core.ViewExtensions.CreateLabel(null, "Model.NoResults.SubTitle", "SmallTextStyle", null));
            // The text stack is visible only while the converter reports a value for
            // Model.NoResults.
            stackLayout.SetBinding(IsVisibleProperty, new Binding("Model.NoResults", converter: new HasValueConverter()));

            var dataTrigger = new DataTrigger(typeof(ContentView));
            dataTrigger.Binding = new Binding("Model.NoResults", converter: new HasValueConverter());
            // With no message, the view keeps defaultHeight as both its height and its minimum
            // height. GroupListView's footer passes 40, and the default is 0.
            dataTrigger.Value = false;

            dataTrigger.Setters.Add(HeightRequestProperty, defaultHeight);
            dataTrigger.Setters.Add(MinimumHeightRequestProperty, defaultHeight);

            this.Triggers.Add(dataTrigger);

            this.Content = stackLayout;
        }
    }
}
