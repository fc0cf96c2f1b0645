/*
 * Wraps an Editor in a content view. Text is a two-way bindable property tied to the editor's own
 * text. Placeholder is a plain property that reads and writes the editor directly. Focus and
 * unfocus events, and each new PlaceholderFocusedColor, recompute the placeholder colour through
 * one method.
 */
using Xamarin.Forms;

namespace Core.Controls
{
	/// <summary>
	/// Multi-line editor with a placeholder that takes PlaceholderFocusedColor while the editor has
	/// focus. The editor fills the height given to the control.
	/// </summary>
	public class ExtendedEditorControl : ContentView
	{
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create (nameof (Text), typeof(string), typeof(ExtendedEditorControl), null, BindingMode.TwoWay);

		Editor editor;

		public ExtendedEditorControl ()
		{
			editor = new Editor {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				PlaceholderColor = Color.Gray
			};
			// The binding's source is this control, so the control's Text and the editor's text
			// update each other in both directions.
			editor.SetBinding (Editor.TextProperty, new Binding (nameof (Text), BindingMode.TwoWay, source: this));
			editor.Focused += (sender, e) => UpdatePlaceholderColor ();
			editor.Unfocused += (sender, e) => UpdatePlaceholderColor ();

			Content = editor;
		}

		public string Text {
			get { return (string)GetValue (TextProperty); }
			set { SetValue (TextProperty, value); }
		}

		public string Placeholder {
			get { return editor.Placeholder; }
			set {
				// Placeholder is not a bindable property: it lives on the editor and raises
				// PropertyChanged only when the value differs.
				if (editor.Placeholder == value)
					return;

				editor.Placeholder = value;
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
				UpdatePlaceholderColor ();
				OnPropertyChanged ("PlaceholderFocusedColor");
			}
		}

		void UpdatePlaceholderColor ()
		{
			// Unfocused always gives gray, the colour set at construction. A focused colour set
			// while the editor is unfocused shows only on the next focus.
			editor.PlaceholderColor = editor.IsFocused ? PlaceholderFocusedColor : Color.Gray;
		}
	}
}
