using Core.Controls;
using Core.Resx;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Full-width button at the foot of a view. With commandBinding it runs that command of the
	/// context. With pathBinding it opens the path the binding gives, captioned with the view's
	/// title, and shows only while that path leads somewhere else than the view it sits on. With
	/// neither it stays hidden.
	/// </summary>
	public class BottomButtonView : ContentView
	{
		ExtendedButton button;
		bool opensPath;

		public BottomButtonView (string commandBinding, string pathBinding)
		{
			button = new ExtendedButton {
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			IsVisible = false;

			if (commandBinding.HasValue ()) {
				button.Text = Strings.Ok;
				button.SetBinding (Button.CommandProperty, commandBinding);
				IsVisible = true;
			} else if (pathBinding.HasValue ()) {
				opensPath = true;
				button.SetBinding (Button.TextProperty, "Model.Title");
				button.SetBinding (Button.CommandParameterProperty, pathBinding);
				button.PropertyChanged += (sender, e) => {
					if (e.PropertyName == Button.CommandParameterProperty.PropertyName)
						UpdateVisibility ();
				};
				button.Clicked += async (sender, e) => {
					await ((ViewModel)BindingContext).PushViewPageAsync ((string)button.CommandParameter, button.Text);
				};
			}

			Padding = new Thickness (10, 5);
			Content = button;
		}

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			if (opensPath)
				UpdateVisibility ();
		}

		void UpdateVisibility ()
		{
			var path = button.CommandParameter as string;
			var viewModel = BindingContext as ViewModel;

			// A path equal to the context's own Path would only reopen the view this button is on.
			IsVisible = path.HasValue () && viewModel != null && path != viewModel.Path;
		}
	}
}
