using System.ComponentModel;
using Glad.Api.Models;

namespace Core.ViewModels
{
	/// <summary>
	/// The address a web view shows. As the view model of a web-view descriptor it takes the
	/// descriptor's Url; as the view model of WebPage, Url is set directly.
	/// </summary>
	public class WebViewModel : ViewModel<WebViewDescriptor>
	{
		string _Url;

		public WebViewModel ()
		{
		}

		protected override void OnPropertyChanged (PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);

			if (e.PropertyName == nameof (Model) && Model != null) {
				Url = Model.Url;
			}
		}

		public string Url {
			get { return _Url; }
			set {
				if (_Url == value)
					return;

				SetProperty (ref _Url, value);
			}
		}
	}
}
