using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// A web page filling the view, at the view model's Url.
	/// </summary>
	public class WebContentView : BaseView
	{
		public WebContentView ()
		{
			var webView = new WebView {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// A string Url becomes a UrlWebViewSource through WebViewSource's implicit conversion.
			webView.SetBinding (WebView.SourceProperty, "Url");

			Padding = 0;
			Content = webView;
		}
	}
}
