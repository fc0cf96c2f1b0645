/*
 * Shows a text block's HTML content beside a disclosure indicator in a grid of one row and two
 * columns, and runs the view model's TapCommand when the grid is tapped.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Helpers;
using Core.ViewModels;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionViewTextBlockView : BaseView
	{
		public SectionViewTextBlockView ()
		{
			var grid = new Grid {
				Padding = 10,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			grid.AddRow ();
			grid.AddColumn ();
			grid.AddColumn (20);
			

			grid.AddView (ViewExtensions.CreateHtmlLabel (null, "Model.Content", "HtmlTextStyle"), 0, 0);
			grid.AddView (ViewExtensions.CreateDisclosure (), 0, 1, 0, 0);
			
			Content = grid;

			var tapGestureRecognizer = new TapGestureRecognizer();
			// Bound rather than assigned, so the command follows the binding context and is
			// resolved only once a view model is set.
			tapGestureRecognizer.SetBinding (TapGestureRecognizer.CommandProperty, "TapCommand");

			grid.GestureRecognizers.Add (tapGestureRecognizer);
		}
	}
}
