/*
 * Lays out a page of sections below a possible header image. The header and the scroll view share
 * the single grid cell, so the header overlays the scroll view. The content is pushed down by top
 * padding equal to the header's HeightRequest. The header follows scrolling through the Scrolled
 * event. Each binding context change rebuilds every child view from the view model's sections.
 */
using System;
using System.Linq;
using Core.ViewModels;
using Core.Mvvm;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionListView : BaseView
	{
		StackLayout outer, content, contentWrapper, header;
		ExtendedScrollView scrollView;

		public SectionListView ()
		{
			scrollView = new ExtendedScrollView { DisableBounce = true, VerticalOptions = LayoutOptions.FillAndExpand, Padding = 0 };

			outer = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, Padding = 0, Spacing = 0 };
			header = new StackLayout { Padding = 0, Spacing = 0 };
			contentWrapper = new StackLayout { Padding = 0, Spacing = 0 };
			content = new StackLayout { BackgroundColor = Color.White, Padding = 0, Spacing = 0 };

			contentWrapper.Children.Add (content);
			scrollView.Content = contentWrapper;

			var grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, Padding = 0 };

			grid.Children.Add (header);
			grid.Children.Add (scrollView);

			outer.Children.Add (grid);

			// The bottom button sits in the outer stack below the grid, so it stays outside the
			// scrolled area.
			outer.Children.Add (new BottomButtonView (null, "Path"));

			Content = outer;
		}

		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();

			// The views of an earlier binding context are removed before the new ones are added.
			foreach (var oldHeader in header.Children.OfType<SectionViewImageView> ())
				scrollView.Scrolled -= oldHeader.ScrollView_Scrolled;
			header.Children.Clear ();
			content.Children.Clear ();
			// Resetting the padding stops an old header's offset from remaining when the new first
			// section is not an image header.
			contentWrapper.Padding = 0;

			var model = BindingContext as SectionListViewModel;

			if (model != null && model.Model != null && model.Model.Sections != null) {
				for (int i = 0; i < model.Model.Sections.Count; i++) {
					var section = model.Model.Sections[i];

					var baseView = ViewDescriptorFactory.CreateView (section, model.Path, model.FilterGroupId);

					// Only an image view at index 0 becomes the header. An image view at any other
					// index is placed in the content like any other section.
					if (baseView is SectionViewImageView && i == 0) {
						scrollView.Scrolled += (baseView as SectionViewImageView).ScrollView_Scrolled;

						header.Children.Add (baseView);

						contentWrapper.Padding = new Thickness (0, baseView.HeightRequest, 0, 0);

					} else {
						content.Children.Add (baseView);

						// A separator follows each content section except the final one. For
						// example, with three sections and an image first, the result is: header,
						// then section 1, separator, section 2.
						if ((i + 1) != model.Model.Sections.Count) {
							content.Children.Add (new SeparatorView ());
						}
					}
				}
			}
		}

	}
}
