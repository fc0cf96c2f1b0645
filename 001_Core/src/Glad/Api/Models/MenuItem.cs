/*
 * Menu entry with a title, target path, icon and display flags. IconSource starts as icons, and an
 * optional Adornment carries a tagged count.
 */
namespace Glad.Api.Models
{
	public class MenuItem
	{
		public MenuItem()
		{
			IconSource = "icons";
		}

		public string Title { get; set; }
		public string PathTitle { get; set; }
		public string Path { get; set; }
		public string Icon { get; set; }
		public bool CloseMenu { get; set; }
		public bool IsWeb { get; set; }
		public bool ShowBorder { get; set; }
		public string IconSource { get; set; }
		public bool IsMyStay { get; set; }
		public Adornment Adornment { get; set; }
	}
}
