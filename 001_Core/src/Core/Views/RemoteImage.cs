using System;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Image loaded from a URL, showing the bundled Placeholder image until a URL is given.
	/// </summary>
	public class RemoteImage : Image
	{
		public static readonly BindableProperty UrlProperty =
			BindableProperty.Create (nameof (Url), typeof(string), typeof(RemoteImage), null, propertyChanged: (bindable, oldValue, newValue) => ((RemoteImage)bindable).UpdateSource ());

		public RemoteImage ()
		{
		}

		public string Url {
			get { return (string)GetValue (UrlProperty); }
			set { SetValue (UrlProperty, value); }
		}

		string _Placeholder;
		public string Placeholder {
			get { return _Placeholder; }
			set {
				if (_Placeholder == value)
					return;

				_Placeholder = value;
				UpdateSource ();
				OnPropertyChanged ("Placeholder");
			}
		}

		void UpdateSource ()
		{
			Uri uri;
			// A missing or relative URL cannot be downloaded, so the placeholder stays.
			if (Uri.TryCreate (Url, UriKind.Absolute, out uri)) {
				Source = ImageSource.FromUri (uri);
			} else if (Placeholder.HasValue ()) {
				Source = ImageSource.FromFile (Placeholder);
			} else {
				Source = null;
			}
		}
	}
}
