/*
 * Stacks a 12-point gray caption directly over a date picker, with no padding or spacing between
 * them. Date is a two-way bindable property tied to the picker's date. Placeholder only sets the
 * caption text. Focus changes and each new PlaceholderFocusedColor recompute the caption colour.
 */
using System;
using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Date picker with its caption in a small label above it, coloured PlaceholderFocusedColor
	/// while the picker has focus. A date always shows, so the caption never hides.
	/// </summary>
	public class FloatingLabelDatePickerControl : ContentView
	{
		/// <summary>
		/// The default DateTime.Today is read once, when the class initialises, and is shared by
		/// every instance that is never given a Date.
		/// </summary>
		public static readonly BindableProperty DateProperty =
			BindableProperty.Create (nameof (Date), typeof(DateTime), typeof(FloatingLabelDatePickerControl), DateTime.Today, BindingMode.TwoWay);

		Label floatingLabel;
		DatePicker datePicker;

		public FloatingLabelDatePickerControl ()
		{
			floatingLabel = new Label {
				FontSize = 12,
				TextColor = Color.Gray
			};

			datePicker = new DatePicker {
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// With this control as source, a Date bound from a view model and the picker's choice
			// update each other.
			datePicker.SetBinding (DatePicker.DateProperty, new Binding (nameof (Date), BindingMode.TwoWay, source: this));
			datePicker.Focused += (sender, e) => UpdateFloatingLabel ();
			datePicker.Unfocused += (sender, e) => UpdateFloatingLabel ();

			Content = new StackLayout {
				Padding = 0,
				Spacing = 0,
				Children = {
					floatingLabel,
					datePicker
				}
			};
		}

		public DateTime Date {
			get { return (DateTime)GetValue (DateProperty); }
			set { SetValue (DateProperty, value); }
		}

		string _Placeholder;
		public string Placeholder {
			get { return _Placeholder; }
			set {
				if (_Placeholder == value)
					return;

				_Placeholder = value;
				floatingLabel.Text = value;
				OnPropertyChanged ("Placeholder");
			}
		}

		Color _PlaceholderFocusedColor;
		public Color PlaceholderFocusedColor {
			get { return _PlaceholderFocusedColor; }
			set {
				if (_PlaceholderFocusedColor == value)
					return;

				_PlaceholderFocusedColor = value;
				UpdateFloatingLabel ();
				OnPropertyChanged ("PlaceholderFocusedColor");
			}
		}

		void UpdateFloatingLabel ()
		{
			// Unfocused always gives gray, the colour set at construction, so a focused colour set
			// while the picker is unfocused shows only on the next focus.
			floatingLabel.TextColor = datePicker.IsFocused ? PlaceholderFocusedColor : Color.Gray;
		}
	}
}
