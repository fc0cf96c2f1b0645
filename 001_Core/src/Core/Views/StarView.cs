/*
 * A caption beside five tappable star labels whose Value binds two-way by default. A tap sets
 * Value to the star's rank, and the property-changed callback then repaints the stars. The
 * constructor paints them once itself, since the callback does not run for the default value.
 */
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// A caption and five tappable stars; tapping the third star sets Value to 3.
	/// </summary>
	public class StarView : ContentView
	{
		public static readonly BindableProperty ValueProperty =
			BindableProperty.Create (nameof (Value), typeof(int), typeof(StarView), 0, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((StarView)bindable).UpdateStars ());

		Label caption;
		Label[] stars;

		public StarView ()
		{
			caption = new Label {
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			var starsLayout = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.End,
				Spacing = 4
			};

			stars = new Label[StarLabel.MaximumStars];
			for (int i = 0; i < stars.Length; i++) {
				// The rank is copied on each pass so each handler keeps its own 1 to 5; capturing
				// i would give every handler the loop's final value.
				var rating = i + 1;
				var star = new Label {
					FontSize = 24,
					TextColor = Theme.Current.PrimaryColor
				};

				var tap = new TapGestureRecognizer ();
				tap.Tapped += (sender, e) => Value = rating;
				star.GestureRecognizers.Add (tap);

				stars[i] = star;
				starsLayout.Children.Add (star);
			}

			UpdateStars ();

			Content = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness (0, 5),
				Children = {
					caption,
					starsLayout
				}
			};
		}

		public int Value {
			get { return (int)GetValue (ValueProperty); }
			set { SetValue (ValueProperty, value); }
		}

		public string LabelText {
			get { return caption.Text; }
			set {
				if (caption.Text == value)
					return;

				caption.Text = value;
				OnPropertyChanged ("LabelText");
			}
		}

		void UpdateStars ()
		{
			for (int i = 0; i < stars.Length; i++) {
				// Stars below Value are filled: Value 3 fills indices 0 to 2, 0 or less fills
				// none, and above 5 fills all.
				stars[i].Text = i < Value ? "★" : "☆";
			}
		}
	}
}
