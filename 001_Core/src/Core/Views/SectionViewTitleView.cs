/*
 * Stacks a title fragment's title, subtitle and HTML content, each bound to a Model property and
 * given its own text style.
 */
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionViewTitleView : BaseView
	{
		public SectionViewTitleView ()
		{
			var stack = new StackLayout {
				Padding = 10
			};

			stack.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			stack.Children.Add (ViewExtensions.CreateLabel (null, "Model.SubTitle", "SmallTextStyle"));
			stack.Children.Add (ViewExtensions.CreateHtmlLabel (null, "Model.Content", "HtmlTextStyle"));
			
			Content = stack;
		}
	}
}
