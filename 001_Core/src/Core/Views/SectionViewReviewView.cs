using System.Diagnostics.CodeAnalysis;
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Review card with star rating, guest name, title and body, all bound to the model.
	/// </summary>
	public class SectionViewReviewView : BaseView
	{
		public SectionViewReviewView ()
		{
			var abstractLayout = new StackLayout {
				Padding = 10
			};
			
			abstractLayout.Children.Add (new StarLabel ("Model.Stars"));
			
			abstractLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Guest", "SmallGrayTextStyle"));
			
			abstractLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Title", "TitleTextStyle"));
			
			abstractLayout.Children.Add (ViewExtensions.CreateLabel (null, "Model.Content"));
			
			Content = abstractLayout;
		}
	}
}
