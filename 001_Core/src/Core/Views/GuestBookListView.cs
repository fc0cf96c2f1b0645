using Xamarin.Forms;

namespace Core.Views
{
    /// <summary>
    /// The guest book entries, with a button below to sign the book or to edit the guest's own
    /// entry when the stay allows it.
    /// </summary>
    public class GuestBookListView : BaseView
    {
        public GuestBookListView()
        {
            var stackLayout = new StackLayout
            {
                Padding = 0,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var listView = new ExtendedListView
            {
                RowHeight = GuestBookViewCell.RowHeight,
                HasUnevenRows = false,
                BackgroundColor = Color.White,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Theme.Current.BorderColor,
                IsPullToRefreshEnabled = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = new DataTemplate(typeof(GuestBookViewCell))
            };

            listView.SetBinding(ListView.ItemsSourceProperty, "Model.Items");
            // TwoWay so GuestBookListViewModel opens the picked entry and then clears the
            // selection.
            listView.SetBinding(ListView.SelectedItemProperty, "SelectedItem", BindingMode.TwoWay);
            listView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            listView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");

            // At most one of the two buttons shows, as the stay's guest book status allows.
            var signButton = ViewExtensions.CreateButton(null, "SignTitle", "SignCommand", null, "BorderedButtonStyle");
            signButton.SetBinding(IsVisibleProperty, "CanSign");

            var editButton = ViewExtensions.CreateButton(null, "EditTitle", "EditCommand", null, "BorderedButtonStyle");
            editButton.SetBinding(IsVisibleProperty, "CanEdit");

            var buttonLayout = new StackLayout
            {
                Padding = new Thickness(20.0, 10.0),
                Spacing = 0,
                Children =
                {
                    signButton,
                    editButton
                }
            };

            stackLayout.Children.Add(listView);
            stackLayout.Children.Add(buttonLayout);

            Content = stackLayout;
        }
    }
}
