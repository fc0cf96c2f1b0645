using Xamarin.Forms;

namespace Core.Pages
{
	/// <summary>
	/// Page showing a web page at its WebViewModel's Url.
	/// </summary>
	public class WebPage : BasePage
	{
		public WebPage ()
		{
			var webView = new WebView {
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			webView.SetBinding (WebView.SourceProperty, "Url");

			Content = webView;
		}
	}
}
