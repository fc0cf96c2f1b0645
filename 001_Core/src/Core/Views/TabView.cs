using System.Collections.Generic;
using Core.Mvvm;
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// A row of tab buttons, one per child view of the descriptor, above the selected child view.
	/// Each child view is made the first time its tab is shown and kept.
	/// </summary>
	public class TabView : BaseView
	{
		public static readonly BindableProperty SelectedTabIndexProperty = BindableProperty.Create ("SelectedTabIndex", typeof(int), typeof(TabView), 0, propertyChanged: (bindable, oldValue, newValue) => ((TabView)bindable).ShowTab ());

		public int SelectedTabIndex
		{
			get { return (int)GetValue (SelectedTabIndexProperty); }
			set { SetValue (SelectedTabIndexProperty, value); }
		}

		StackLayout tabs;
		ContentView content;
		Dictionary<int, BaseView> views = new Dictionary<int, BaseView> ();

		public TabView ()
		{
			tabs = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = 0,
				Spacing = 0,
				BackgroundColor = Theme.Current.LightBackgroundColor
			};

			content = new ContentView {
				Padding = 0,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var stackLayout = new StackLayout {
				Padding = 0,
				Spacing = 0,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			stackLayout.Children.Add (tabs);
			stackLayout.Children.Add (content);

			this.SetBinding (SelectedTabIndexProperty, "SelectedTabIndex");

			Content = stackLayout;
		}

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			var vm = BindingContext as TabViewModel;

			tabs.Children.Clear ();
			views.Clear ();

			if (vm != null && vm.Model != null) {
				for (int i = 0; i < vm.Model.Views.Count; i++) {
					var button = ViewExtensions.CreateButton (vm.Model.Views [i].Title, null, "SelectTabCommand");
					button.CommandParameter = i;
					button.HorizontalOptions = LayoutOptions.FillAndExpand;
					tabs.Children.Add (button);
				}

				ShowTab ();
			}
		}

		void ShowTab ()
		{
			// The bound index arrives before OnBindingContextChanged has made the buttons; that
			// call shows the tab then. An index without a tab shows nothing new.
			if (SelectedTabIndex >= tabs.Children.Count)
				return;

			var vm = BindingContext as TabViewModel;

			BaseView view;
			if (!views.TryGetValue (SelectedTabIndex, out view)) {
				// The children come inside the tab descriptor and have no path of their own.
				view = ViewDescriptorFactory.CreateView (vm.Model.Views [SelectedTabIndex], null, vm.FilterGroupId);

				var model = view.BindingContext as ViewModel;
				model.ParentViewModel = vm;
				model.Navigation = vm.Navigation;

				views [SelectedTabIndex] = view;
			}

			for (int i = 0; i < tabs.Children.Count; i++) {
				var button = (Button)tabs.Children [i];
				button.FontAttributes = i == SelectedTabIndex ? FontAttributes.Bold : FontAttributes.None;
				button.TextColor = i == SelectedTabIndex ? Theme.Current.PrimaryColor : Theme.Current.DarkTextColor;
			}

			content.Content = view;
		}
	}
}
