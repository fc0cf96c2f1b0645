using System.Collections.Generic;
using System.Linq;
using Core.ViewModels;

namespace Core.Helpers
{
	/// <summary>
	/// Keeps the badge counts of the side menu in step with changes made elsewhere, such as a
	/// favourite added or removed. A tag names the menu item by the stay path it opens.
	/// </summary>
	public class AdornmentManager
	{
		static Dictionary<string, string> PathKeys = new Dictionary<string, string> {
			{ "favorite", "favorites_view" }
		};

		public AdornmentManager ()
		{
		}

		public void Increment (string tag, int count)
		{
			ChangeCount (tag, count);
		}

		public void Decrement (string tag, int count)
		{
			ChangeCount (tag, -count);
		}

		void ChangeCount (string tag, int change)
		{
			// Only the signed-in main page has a menu; the splash or login has nothing to update.
			var mainViewModel = App.Instance.MainPage.BindingContext as MainViewModel;
			var myStay = IdentityContext.Current.MyStay;
			if (mainViewModel == null || myStay == null)
				return;

			var path = myStay.GetPathResource (PathKeys[tag]);

			// Items without a path, such as sign out, must not match a missing path resource.
			var item = mainViewModel.MenuItems.FirstOrDefault (i => path.HasValue () && i.Path == path);
			if (item != null)
				item.Count = (item.Count ?? 0) + change;
		}
	}
}
