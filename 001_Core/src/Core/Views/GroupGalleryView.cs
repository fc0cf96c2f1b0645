/*
 * Builds a full-screen grouped media list. A padding-free grid holds one list whose groups come
 * from the bound view model. Each group is headed by its Title through GroupHeaderViewCell, and
 * the selection is kept in sync with the view model.
 */
using Xamarin.Forms;

namespace Core.Views
{
    public class GroupGalleryView : BaseView
    {
        public GroupGalleryView()
        {
            var mainGrid = new Grid
            {
                Padding = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // The template reads the view's BindingContext each time it creates a cell, so cells
            // made after the context changes receive the new one.
            var list = new ExtendedListView
            {
                RowHeight = 72,
                HasUnevenRows = true,

                ItemTemplate = new DataTemplate(() => new GalleryViewCell(BindingContext)),

                BackgroundColor = Color.White,

                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Theme.Current.BorderColor,

                IsPullToRefreshEnabled = true,

                IsGroupingEnabled = true,
                SeparatorIndent = 72,

                GroupDisplayBinding = new Binding("Title"),
                GroupHeaderTemplate = new DataTemplate(typeof(GroupHeaderViewCell))
            };

            // Binds to the view model's Groups: titled groups of rows of two media.
            list.SetBinding(ListView.ItemsSourceProperty, new Binding("Groups"));
            // TwoWay, so tapping a row writes it to SelectedItem, and setting SelectedItem from
            // the view model selects the row.
            list.SetBinding(ListView.SelectedItemProperty, new Binding("SelectedItem", BindingMode.TwoWay));
            list.SetBinding(ListView.FooterProperty, new Binding("."));

            // Transparent 10-unit spacer under the last group.
            list.Footer = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 10
            };

            mainGrid.Children.Add(list);
            Content = mainGrid;
        }
    }
}
