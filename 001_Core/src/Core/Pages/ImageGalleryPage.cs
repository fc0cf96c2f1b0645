/*
 * Builds a black page with a close toolbar item, a photo that fills the space, and a paging row
 * below it: previous button, position label, next button. Each part binds by name to the context:
 * CloseCommand, CurrentImage, Position, PreviousCommand and NextCommand. When the context becomes
 * an ImageGalleryViewModel, the page subscribes to the view model's close request and re-raises it
 * as its own event.
 */
using System;
using Core.ViewModels;
using Core.Views;
using Xamarin.Forms;

namespace Core.Pages
{
    /// <summary>
    /// Shows one photo of ImageGalleryViewModel at a time with buttons to page through them. The
    /// page does not close itself: it raises CloseRequested for the one who showed it.
    /// </summary>
    public class ImageGalleryPage : BasePage
    {
        /// <summary>
        /// Raised with this page as sender and empty args, whatever sender and args the view model
        /// used.
        /// </summary>
        public event EventHandler CloseRequested;

        public ImageGalleryPage()
        {
            BackgroundColor = Color.Black;

            var closeToolbar = new ToolbarItem
            {
                Icon = "close.png",
            };
            closeToolbar.SetBinding(MenuItem.CommandProperty, "CloseCommand");
            ToolbarItems.Add(closeToolbar);

            var image = new RemoteImage
            {
                Aspect = Aspect.AspectFit,
                Placeholder = "placeholder.png",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The shown photo is whatever CurrentImage holds, so paging only needs the view model
            // to change that value.
            image.SetBinding(RemoteImage.UrlProperty, "CurrentImage");

            var positionLabel = ViewExtensions.CreateLabel(null, "Position", null, null);
            positionLabel.TextColor = Color.White;
            // CenterAndExpand takes the spare width of the row, which pushes the two buttons to
            // its ends.
            positionLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            positionLabel.VerticalOptions = LayoutOptions.Center;

            var previousButton = ViewExtensions.CreateButton("‹", null, "PreviousCommand", null, null);
            var nextButton = ViewExtensions.CreateButton("›", null, "NextCommand", null, null);

            var pagingLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(10.0),
                Children =
                {
                    previousButton,
                    positionLabel,
                    nextButton
                }
            };

            Content = new StackLayout
            {
                Padding = 0,
                Spacing = 0,
                Children =
                {
                    image,
                    pagingLayout
                }
            };
        }

        protected override void OnBindingContextChanged()
        {
            // The subscription below runs on each context change, after the base handling.
            base.OnBindingContextChanged();

            // The view model asks to close; the page passes that on to whoever pushed it.
            var viewModel = BindingContext as ImageGalleryViewModel;
            if (viewModel != null)
            {
                viewModel.CloseRequested += (sender, e) => CloseRequested?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
