/*
 * Builds a scrolling guest book form: a tappable photo area, then title, home town and message
 * fields, three star ratings and a submit button. All inputs bind two-way to properties under
 * Entry on the binding context. Label and placeholder texts come from the stay returned by
 * IdentityContext, which is read once, synchronously, when the view is built. Three data triggers
 * keyed on Entry.Image switch the photo area between a 140 high placeholder and a 280 high photo.
 */
namespace Core.Views
{
    using Core.Controls;
    using Glad.Api.Models;
    using Xamarin.Forms;

    public class GuestBookEntryView : BaseView
    {
        private Image photoImage;
        private Image stockImage;

        public GuestBookEntryView()
        {
            // The constructor waits here for the stay before building anything, because every text
            // below is looked up through its GetResource.
            var myStay = IdentityContext.Current.GetMyStay(false).Result;

            this.Padding = 0.0;

            var stackLayout = new StackLayout 
            { 
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 0.0 
            };

            var imageGrid = new Grid 
            { 
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 140.0, 
                HeightRequest = 140.0,
                Padding = 0.0
            };

            // Two equal rows: the stock picture spans both, the camera icon sits in the first and
            // the caption in the second.
            imageGrid.RowDefinitions.Add(new RowDefinition { });
            imageGrid.RowDefinitions.Add(new RowDefinition { });
     
            this.stockImage = new Image 
            { 
                Source = "family_reviews.jpg", 
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = true
            };

            var cameraLabel = Core.ViewExtensions.CreateIconLabel(Theme.Current.DarkTextColor, "FontAwesome", FontAwesome.Camera, null, null, 34.0)
                .SetHorizontalOptions(LayoutOptions.Center);
            cameraLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            // Like the other pieces of the photo area, the icon is input transparent, so a tap
            // passes through to the grid that carries the tap command.
            cameraLabel.InputTransparent = true;
            cameraLabel.HorizontalTextAlignment = TextAlignment.Center;

            var photoLabel = Core.ViewExtensions.CreateLabel(myStay.GetResource("guestbook_photo"), null, null, null)
                .SetHorizontalOptions(LayoutOptions.Center);
            photoLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            photoLabel.InputTransparent = true;
            photoLabel.HorizontalTextAlignment = TextAlignment.Center;

            this.photoImage = new Image 
            { 
                VerticalOptions = LayoutOptions.Start,
                Aspect = Aspect.AspectFit,
                InputTransparent = true
            };

            // The Entry.Image path bound here is the same one that drives all three triggers
            // below.
            this.photoImage.SetBinding(Image.SourceProperty, "Entry.Image", mode: BindingMode.TwoWay);

            imageGrid.AddView(this.stockImage, 0, 0, 0, 2);
            imageGrid.AddView(cameraLabel, 0, 0, 0, 0);
            imageGrid.AddView(photoLabel, 1, 0, 0, 0);

            var photoArea = new Grid 
            { 
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // imageGrid is added before absoluteLayout, so the photo layer is drawn above the
            // placeholder in the same cell.
            photoArea.Children.Add(imageGrid);

            var absoluteLayout = new AbsoluteLayout 
            { 
                BackgroundColor = Color.Transparent,
                InputTransparent = true,
                Padding = 0.0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsClippedToBounds = true
            };

            // The bounds are proportional: full width from the top left, and 1.10 times the
            // layout's height. In a 280 tall area the image gets about 308, and IsClippedToBounds
            // trims the lower 28.
            absoluteLayout.Children.Add (
                photoImage, 
                new Rectangle (0.0, 0.0, 1.0, 1.10), 
                AbsoluteLayoutFlags.All
            );

            photoArea.Children.Add(absoluteLayout);
            // A tap anywhere in the photo area is tied to PickPhotoCommand by name.
            photoArea.SetTapCommand("PickPhotoCommand", null, null);

            // The trigger fires when the converter returns true for Entry.Image. Its setter then
            // gives the photo layer the light background, which reverts once the value no longer
            // matches.
            var photoTrigger = new DataTrigger(typeof(View));
            photoTrigger.Binding = new Binding("Entry.Image", converter: new HasValueConverter());
            photoTrigger.Value = true;

            photoTrigger.Setters.Add(new Setter { Property = BackgroundColorProperty, Value = Theme.Current.LightBackgroundColor });
            absoluteLayout.Triggers.Add(photoTrigger);

            var gridTrigger = new DataTrigger(typeof(Grid));
            gridTrigger.Binding = new Binding("Entry.Image", converter: new HasValueConverter());
            gridTrigger.Value = true;

            // The area doubles from the placeholder grid's 140 to 280 while a photo is present.
            gridTrigger.Setters.Add(new Setter { Property = HeightRequestProperty, Value = 280 });
            photoArea.Triggers.Add(gridTrigger);

            var labelTrigger = new DataTrigger(typeof(Grid));
            labelTrigger.Binding = new Binding("Entry.Image", converter: new HasValueConverter());
            labelTrigger.Value = true;

            // Hides the stock picture, icon and caption while a photo is shown, leaving only the
            // photo layer visible.
            labelTrigger.Setters.Add(new Setter { Property = IsVisibleProperty, Value = false });
            imageGrid.Triggers.Add(labelTrigger);

            var formLayout = new StackLayout();
            // 20 on the left and right, 10 on the top and bottom.
            formLayout.Padding = new Thickness(20.0, 10.0);
            formLayout.Spacing = 10.0;

            var titleControl = new FloatingLabelControl 
            { 
                Placeholder = myStay.GetResource("title"),
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
                Keyboard = Keyboard.Default 
            };
            titleControl.SetBinding(FloatingLabelControl.TextProperty, "Entry.Title", mode: BindingMode.TwoWay);
            formLayout.Children.Add(titleControl);

            var homeTownControl = new FloatingLabelControl 
            { 
                Placeholder = myStay.GetResource("hometown"),
                PlaceholderFocusedColor = Theme.Current.PrimaryColor,
                Keyboard = Keyboard.Default 
            };
            homeTownControl.SetBinding(FloatingLabelControl.TextProperty, "Entry.HomeTown", mode: BindingMode.TwoWay);
            formLayout.Children.Add(homeTownControl);

            var messageControl = new ExtendedEditorControl 
            { 
                Padding = new Thickness(0.0, 10.0, 0.0, 0.0),
                HeightRequest = 140.0,
                Placeholder = myStay.GetResource("guestbook_message"),
                PlaceholderFocusedColor = Theme.Current.PrimaryColor 
            };
            // This is a fixed 140 high multi-line field, and its 10 top padding adds space above
            // the text.
            messageControl.SetBinding(ExtendedEditorControl.TextProperty, "Entry.Message", mode: BindingMode.TwoWay);
            formLayout.Children.Add(messageControl);

            var experienceView = new StarView
            {
                LabelText = myStay.GetResource("guestbook_experience")
            };
            // The three star views write their values back to Entry.Experience, Entry.Property and
            // Entry.Value.
            experienceView.SetBinding(StarView.ValueProperty, "Entry.Experience", mode: BindingMode.TwoWay);
            formLayout.Children.Add(experienceView);

            var propertyView = new StarView 
            {
                LabelText = myStay.GetResource("guestbook_property")
            };
            propertyView.SetBinding(StarView.ValueProperty, "Entry.Property", mode: BindingMode.TwoWay);
            formLayout.Children.Add(propertyView);

            var valueView = new StarView 
            { 
                LabelText = myStay.GetResource("guestbook_value")
            };
            valueView.SetBinding(StarView.ValueProperty, "Entry.Value", mode: BindingMode.TwoWay);
            formLayout.Children.Add(valueView);

            // The button is tied to SubmitCommand by name and styled with BorderedButtonStyle.
            var submitButton = Core.ViewExtensions.CreateButton(myStay.GetResource("submit"), null, "SubmitCommand", null, "BorderedButtonStyle");

            formLayout.Children.Add(submitButton);
            stackLayout.Children.Add(photoArea);
            stackLayout.Children.Add(formLayout);

            // Vertical scrolling keeps the submit button reachable when the 280 photo area and the
            // form together exceed the screen.
            var scrollView = new ScrollView { Orientation = ScrollOrientation.Vertical, Padding = 0.0 };

            scrollView.Content = stackLayout;

            this.Content = scrollView;
        }
    }
}
