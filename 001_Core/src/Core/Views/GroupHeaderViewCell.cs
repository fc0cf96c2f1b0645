using Xamarin.Forms;

namespace Core.Views
{
	/// <summary>
	/// Header row of a grouped list, showing the group's Title.
	/// </summary>
	public class GroupHeaderViewCell : ViewCell
	{
		public GroupHeaderViewCell ()
		{
			var title = ViewExtensions.CreateLabel (null, "Title", null, null);
			title.FontAttributes = FontAttributes.Bold;
			title.VerticalOptions = LayoutOptions.Center;

			View = new StackLayout {
				Padding = new Thickness (10, 0, 10, 0),
				BackgroundColor = Theme.Current.LightBackgroundColor,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children = {
					title
				}
			};
		}
	}
}
