/*
 * Renders the action bar fragment as a horizontally scrolling row of icon-and-caption tiles, one
 * per action. Tiles are built when the binding context becomes a SectionViewActionBarViewModel.
 * Each tile carries its ActionDetail as its own binding context, and a tap hands that detail's
 * DeviceAction to ActionHandler together with the page's view model.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Helpers;
using Core.ViewModels;
using Glad.Api.Models;
using Glad.Api.Models.Actions;
using Plugin.ExternalMaps;
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionViewActionBarView : BaseView
	{	
		/// <summary>
		/// Fixed container created once; only its Content changes when a new action row is built.
		/// </summary>
		ScrollView scrollView;

		public SectionViewActionBarView ()
		{
			scrollView = new ScrollView {
				Orientation = ScrollOrientation.Horizontal,
				Padding = 10,
			};
			Content = scrollView;
		}
		
		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();
			
			var vm = BindingContext as SectionViewActionBarViewModel;
			if (vm != null) {
				// A new row is built on each binding context change; it replaces the scroll view's
				// content only when Actions is non-null.
				var actionStackLayout = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					Padding = 0,
					Spacing = 30
				};
				
				if (vm.Model.Actions != null) {
					foreach (var action in vm.Model.Actions) {
						// Each tile's binding context is its ActionDetail, which ActionTapped
						// reads back from the sender; tiles are 90 wide and spaced 30 apart.
						var stackLayout = new StackLayout {
							HorizontalOptions = LayoutOptions.Center,
							VerticalOptions = LayoutOptions.Start,
							BindingContext = action,
							WidthRequest = 90,
						};
						
						var tapGestureRecognizer = new TapGestureRecognizer ();
						// One recognizer per tile, so the sender identifies which action was
						// tapped.
						tapGestureRecognizer.Tapped += ActionTapped;
						stackLayout.GestureRecognizers.Add (tapGestureRecognizer);
						var icon = ViewExtensions.CreateIconLabel (Theme.Current.IconColor, "icons", action.Icon.ToIcon (), fontSize: 40);
						icon.HorizontalOptions = LayoutOptions.Center;
						icon.VerticalOptions = LayoutOptions.Center;
						var label = ViewExtensions.CreateLabel (action.Title);
						label.FontSize = 14;
						label.HorizontalTextAlignment = TextAlignment.Center;
						label.HorizontalOptions = LayoutOptions.Center;
						label.VerticalOptions = LayoutOptions.Center;
						
						stackLayout.Children.Add (icon);
						stackLayout.Children.Add (label);
						
						actionStackLayout.Children.Add (stackLayout);
					}
					
					this.scrollView.Content = actionStackLayout;
				}
			}
		}
		
		private async void ActionTapped (object sender, EventArgs e) 
		{
			// The sender is the tile StackLayout the recognizer was added to.
			var stackLayout = sender as StackLayout;
			var deviceAction = (stackLayout.BindingContext as ActionDetail).DeviceAction;
			// The page's view model, not the tile's ActionDetail, is passed as the handler's
			// context.
			await ActionHandler.HandleAction (deviceAction, BindingContext as ViewModel);
		}
	}
}
