/*
 * Builds a page with a filter picker above a grouped, pull-to-refresh list and a bottom button
 * bar. The list is bound to the binding context's Groups, SelectedItem, RefreshCommand and
 * IsRefreshing. Each group gets a GroupHeaderViewCell header and each item an ImageListViewCell,
 * and a NoResultsView footer appears only when Groups is empty.
 */
namespace Core.Views
{
    using Xamarin.Forms;

    public class GroupListView : BaseView
    {
        public GroupListView()
        {
            var grid = new Grid();
            grid.Padding = 0.0;

            var stackLayout = new StackLayout();
            stackLayout.Padding = 0.0;
            stackLayout.Spacing = 0.0;

            var filterPicker = new FilterPicker();

            // The picker is added first, so it stays above the list in the vertical stack.
            stackLayout.Children.Add(filterPicker);
            
            var listView = new ExtendedListView 
            { 
                RowHeight = 72,
                HasUnevenRows = true,
                BackgroundColor = Color.White, 
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Theme.Current.BorderColor,
                IsPullToRefreshEnabled = true,
                IsGroupingEnabled = true,
                SeparatorIndent = 72
            };

            listView.ItemTemplate = new DataTemplate(typeof(ImageListViewCell));
            listView.SetBinding(ListView.ItemsSourceProperty, "Groups");
            // Two-way, so a tapped row writes back to SelectedItem and the model can also set or
            // clear the selection.
            listView.SetBinding(ListView.SelectedItemProperty, "SelectedItem", mode: BindingMode.TwoWay);
            listView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            listView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            listView.GroupHeaderTemplate = new DataTemplate(typeof(GroupHeaderViewCell));
            // Binding the footer to "." makes the binding context itself the footer object, so the
            // template's bindings such as Groups.Count resolve against the same model.
            listView.SetBinding(ListView.FooterProperty, ".");
            listView.FooterTemplate = new DataTemplate(() =>
            {
                // 40 is the footer height kept when there is no "no results" message. The footer
                // shows only while no group is listed (none at all, or none for the picked filter).
                var footer = new NoResultsView(40.0) { IsVisible = false };
                var empty = new DataTrigger(typeof(NoResultsView)) { Binding = new Binding("Groups.Count"), Value = 0 };
                empty.Setters.Add(IsVisibleProperty, true);
                footer.Triggers.Add(empty);
                return footer;
            });

            stackLayout.Children.Add(listView);
            stackLayout.Children.Add(new BottomButtonView(null, null));
            grid.Children.Add(stackLayout);
            this.Content = grid;
        }
    }
}
