/*
 * Wraps an Entry with a small caption label stacked above it. The entry's text is two-way bound to
 * this control's bindable Text, so typing and page updates both flow through Text, whose change
 * notification re-runs UpdateFloatingLabel. Focus events and PlaceholderFocusedColor also re-run
 * it, recoloring the caption. Placeholder and Keyboard are not bindable; they forward to the entry
 * and caption.
 */
using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Entry whose placeholder moves up into a small label once text is typed, so the field keeps
	/// its caption. The label takes PlaceholderFocusedColor while the entry has focus.
	/// </summary>
	public class FloatingLabelControl : ContentView
	{
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create (nameof (Text), typeof(string), typeof(FloatingLabelControl), null, BindingMode.TwoWay);

		Label floatingLabel;
		Entry entry;

		public FloatingLabelControl ()
		{
			floatingLabel = new Label {
				FontSize = 12,
				TextColor = Color.Gray,
				IsVisible = false
			};

			entry = new Entry {
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// The entry edits this control's Text, which in turn is bound by the page.
			entry.SetBinding (Entry.TextProperty, new Binding (nameof (Text), BindingMode.TwoWay, source: this));
			entry.Focused += (sender, e) => UpdateFloatingLabel ();
			entry.Unfocused += (sender, e) => UpdateFloatingLabel ();

			Content = new StackLayout {
				Padding = 0,
				Spacing = 0,
				Children = {
					floatingLabel,
					entry
				}
			};
		}

		public string Text {
			get { return (string)GetValue (TextProperty); }
			set { SetValue (TextProperty, value); }
		}

		string _Placeholder;
		public string Placeholder {
			get { return _Placeholder; }
			set {
				if (_Placeholder == value)
					return;

				_Placeholder = value;
				// One text serves as the entry's hint while it is empty and as the caption once
				// text is typed.
				entry.Placeholder = value;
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

		public Keyboard Keyboard {
			get { return entry.Keyboard; }
			set {
				if (entry.Keyboard == value)
					return;

				entry.Keyboard = value;
				OnPropertyChanged ("Keyboard");
			}
		}

		protected override void OnPropertyChanged (string propertyName = null)
		{
			base.OnPropertyChanged (propertyName);

			// This runs for typed values as well as values set by the page, because the entry
			// writes back into Text.
			if (propertyName == TextProperty.PropertyName) {
				UpdateFloatingLabel ();
			}
		}

		void UpdateFloatingLabel ()
		{
			// Typing the first character shows the caption; clearing the entry hides it again.
			floatingLabel.IsVisible = Text.HasValue ();
			floatingLabel.TextColor = entry.IsFocused ? PlaceholderFocusedColor : Color.Gray;
		}
	}
}
