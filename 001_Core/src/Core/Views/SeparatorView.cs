using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Thin line between sections.
	/// </summary>
	public class SeparatorView : BoxView
	{
		public SeparatorView ()
		{
			HeightRequest = 1;
			HorizontalOptions = LayoutOptions.FillAndExpand;
			Color = Theme.Current.BorderColor;
		}
	}
}
