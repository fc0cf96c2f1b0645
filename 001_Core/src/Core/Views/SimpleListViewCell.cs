/*
 * Wraps SimpleListItemView so each list item becomes its binding context.
 */
using Core.Mvvm;
using Xamarin.Forms;

namespace Core.Views
{
	public class SimpleListViewCell : ViewCell
	{
		public SimpleListViewCell ()
		{
			Height = 44;
			View = new SimpleListItemView ();
		}
	}
}
