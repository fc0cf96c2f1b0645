/*
 * Lays out a review fragment as a padded vertical stack: star rating, guest in small grey text,
 * title, then body content, each bound to a Model property.
 */
using System.Diagnostics.CodeAnalysis;
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionViewReviewView : BaseView
	{
		public SectionViewReviewView ()
		{
			var stackLayout = new StackLayout {
				Padding = 10
			};
			
			stackLayout.Children.Add (new StarLabel ("Model.Stars"));
			
			stackLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Guest", "SmallGrayTextStyle"));
			
			stackLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			
			stackLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Content"));
			
			Content = stackLayout;
		}
	}
}
