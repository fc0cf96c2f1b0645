/*
 * Stacks the review form in a scroll view: the suggestion's name, a StarView, a floating-label
 * title field, an editor and a send button. Rating, title and text bind two-way to the view
 * model's Rating, ReviewTitle and Review. That way the guest's taps and typing are already on the
 * view model when SubmitCommand runs from the loading button.
 */
using Core.Controls;
using Xamarin.Forms;

namespace Core.Views
{
    /// <summary>
    /// Review form for a local suggestion: stars, a title and the review text.
    /// </summary>
    public class SuggestionReviewView : BaseView
    {
        public SuggestionReviewView()
        {
            var stackLayout = new StackLayout
            {
                Padding = new Thickness(20.0, 10.0),
                Spacing = 10.0
            };

            stackLayout.Children.Add(ViewExtensions.CreateLabel(null, "Model.Name", "TitleTextStyle", null));

            var ratingView = new StarView
            {
                LabelText = "Your rating"
            };
            // TwoWay is also StarView.ValueProperty's default mode; tapping a star writes the new
            // value back to Rating.
            ratingView.SetBinding(StarView.ValueProperty, "Rating", BindingMode.TwoWay);
            stackLayout.Children.Add(ratingView);

            var titleControl = new FloatingLabelControl
            {
                Placeholder = "Title",
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
                Keyboard = Keyboard.Default
            };
            titleControl.SetBinding(FloatingLabelControl.TextProperty, "ReviewTitle", BindingMode.TwoWay);
            stackLayout.Children.Add(titleControl);

            // The editor's top padding of 10 adds to the stack's spacing of 10 between the title
            // field and the editor.
            var reviewControl = new ExtendedEditorControl
            {
                Padding = new Thickness(0.0, 10.0, 0.0, 0.0),
                HeightRequest = 140.0,
                Placeholder = "Your review",
                PlaceholderFocusedColor = Theme.Current.PrimaryColor
            };
            // TwoWay so every edit reaches Review before the send button's command reads it.
            reviewControl.SetBinding(ExtendedEditorControl.TextProperty, "Review", BindingMode.TwoWay);
            stackLayout.Children.Add(reviewControl);

            stackLayout.Children.Add(ViewExtensions.CreateLoadingButton("Send review", "SubmitCommand"));

            Content = new ScrollView { Orientation = ScrollOrientation.Vertical, Content = stackLayout };
        }
    }
}
