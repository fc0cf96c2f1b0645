/*
 * Lists the action list fragment's actions as SimpleListItemView rows in a vertical stack, each
 * with a tap recognizer that runs ItemSelectedCommand with that action as parameter. The
 * constructor binds ItemSelectedCommand to the view model's ItemCommand; each row captures the
 * command's value at the moment it is built.
 */
using Core.ViewModels;
using Xamarin.Forms;

namespace Core.Views
{
	public class SectionViewActionListView : BaseView
	{
		public static readonly BindableProperty ItemSelectedCommandProperty = BindableProperty.Create ("ItemSelectedCommand", typeof(Command), typeof(SectionViewListSectionView), null, BindingMode.TwoWay);
		
		public Command ItemSelectedCommand
		{
			set {
				// Setting the same command again returns early and raises no change notification.
				if (ItemSelectedCommand == value)
					return;
				SetValue(ItemSelectedCommandProperty, value);
				OnPropertyChanged("ItemSelectedCommand");
			}
			get { return (Command)GetValue(ItemSelectedCommandProperty); }
		}
		
		public SectionViewActionListView ()
		{
			var stackLayout = new StackLayout {
				Padding = new Thickness(0), 
				Spacing = 2, 
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			
			this.SetBinding (ItemSelectedCommandProperty, "ItemCommand");
						
			Padding = 0;
			Content = stackLayout;
		}
		
		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();
			
			var vm = BindingContext as SectionViewActionListViewModel;
			var content = Content as StackLayout;
			// Requires the binding context to be a SectionViewActionListViewModel with a non-null
			// Actions list; each change appends a further set of rows to the stack.
			for (int i = 0; i < vm.Model.Actions.Count; i++) {
				var action = vm.Model.Actions [i];
				
				var listItem = new SimpleListItemView(action);
				listItem.GestureRecognizers.Add (new TapGestureRecognizer { Command = ItemSelectedCommand, CommandParameter = action });
				
				content.Children.Add (listItem);
			}
		}
	}
}
