using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Picker over the context's FilterGroups; the picked group is written back to its
	/// SelectedFilter. Hidden while there are no filter groups.
	/// </summary>
	public class FilterPicker : ContentView
	{
		public FilterPicker ()
		{
			var picker = new Picker {
				ItemDisplayBinding = new Binding ("Title"),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			picker.SetBinding (Picker.TitleProperty, "FilterGroups.Title");
			picker.SetBinding (Picker.ItemsSourceProperty, "FilterGroups.Groups");
			picker.SetBinding (Picker.SelectedItemProperty, "SelectedFilter", BindingMode.TwoWay);

			// Without FilterGroups the binding falls back to hidden rather than to the default.
			this.SetBinding (IsVisibleProperty, new Binding ("FilterGroups.Groups", converter: new HasValueConverter ()) { FallbackValue = false });

			Padding = new Thickness (10, 5);
			Content = picker;
		}
	}
}
