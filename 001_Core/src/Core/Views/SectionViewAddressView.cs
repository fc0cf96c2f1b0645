/*
 * Shows the address fragment as a single label bound to the descriptor's Renderer text.
 */
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionViewAddressView : BaseView
	{
		public SectionViewAddressView ()
		{
			var label = new Label();
			label.SetBinding (Label.TextProperty, "Model.Renderer");
			
			Content = label;
		}
	}
}
