/*
 * Builds and hosts a view from a descriptor that comes from the binding context, and shows a busy
 * indicator while the view is being built. When ViewDescriptor changes, OnPropertyChanged creates
 * the view through ViewDescriptorFactory on a background task. It then links the new view's model
 * to the page's model, copies the status bar, background and title onto the page, and puts the
 * view into the content slot on the main thread. OnAppearing and OnDisappearing pass activation on
 * to the built view's model.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Core.Mvvm;
using Core.Data;
using Core.Views;


namespace Core.Pages
{
	public class ViewPage:BasePage
	{
		/// <summary>
		/// The content view and the indicator are both added without a row or column, so they share
		/// one cell and the indicator sits over the content.
		/// </summary>
		private Grid grid;
		private ContentView contentView;
		private ActivityIndicator indicator;

		/// <summary>
		/// The view property.
		/// </summary>
		public static readonly BindableProperty ViewProperty =
			BindableProperty.Create<ViewPage, Core.Views.BaseView> (p => p.View, default(Core.Views.BaseView), BindingMode.OneWay);

		/// <summary>
		/// The ViewDescriptor property.
		/// </summary>
		public static readonly BindableProperty ViewDescriptorProperty =
			BindableProperty.Create<ViewPage, Glad.Api.Models.ViewDescriptor> (p => p.ViewDescriptor, default(Glad.Api.Models.ViewDescriptor), BindingMode.OneWay);

		public static readonly BindableProperty PathProperty =
			BindableProperty.Create<ViewPage, string> (p => p.Path, null, BindingMode.OneWay);


		public ViewPage ()
		{
			// The bindings read from the page's binding context, so the descriptor, path and title
			// follow the view model without extra wiring.
			this.SetBinding (ViewDescriptorProperty, "ViewFragmentDescriptor");
			this.SetBinding (PathProperty, "Path");
			this.SetBinding (TitleProperty, "Title");



			this.grid = new Grid {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = 0,
				RowSpacing = 0,
				ColumnSpacing = 0
			};

			// The indicator is created with the binding path IsBusy, which is cleared below once
			// the view is shown.
			this.indicator = ViewExtensions.CreateActivityIndicator ("IsBusy");    
			this.contentView = new ContentView { Padding = 0 };

			grid.Children.Add (contentView);
			// The indicator is added after the content view, so it is drawn on top of it.
			grid.Children.Add 	( indicator);
			Content = grid;

		}

		protected async override void OnPropertyChanged (string propertyName)
		{
			base.OnPropertyChanged (propertyName);
			// Only a change of the descriptor rebuilds the view, and Path and FilterGroupId are
			// read at that moment. A later change to Path alone has no effect.
			if (ViewDescriptorProperty.PropertyName.Equals (propertyName)) {

				indicator.IsRunning = true;


				// The binding context must be a ViewModel here, because the cast is direct.
				var vm  = (ViewModel)this.BindingContext;


				// The view is built on a background task, so the indicator can run while it is
				// being created.
				this.View = await Task.Run (() => ViewDescriptorFactory.CreateView (ViewDescriptor, Path, vm.FilterGroupId));

				var model  = this.View.BindingContext as ViewModel;

				// The child model gets the page's model as its parent and shares its Navigation,
				// so it can navigate from this page.
				model.ParentViewModel = vm;
				model.Navigation = vm.Navigation;

				this.UseDarkStatusBar = this.View.UseDarkStatusBar;
				this.BackgroundColor = this.View.PageBackgroundColor;

				// The descriptor's title replaces the bound Title only when it has a value.
				if (this.ViewDescriptor.Title.HasValue ()) {
					this.Title = this.ViewDescriptor.Title;
				}

				// On Android, and only for a root page, there is a 620 ms wait before the content
				// is inserted.
				if (Device.OS == TargetPlatform.Android && IsRoot) {
					await Task.Run (() => {
						return Task.Delay (620);
					}); 
				}

				Device.BeginInvokeOnMainThread (() => {
					if (contentView != null) {
						contentView.Content = View;
					}
					indicator.IsRunning = false;

					vm.IsBusy =false;
				});
			}
		}

		/// <summary>
		/// The view's model is activated before the base handler runs. The check skips pages whose
		/// view has not been built yet.
		/// </summary>
		protected override void OnAppearing ()
		{
			
			if (this.View != null && this.View.BindingContext is ViewModel) {
				var vm  = (ViewModel )this.View.BindingContext;
				vm.ViewActivating ();
			}
			base.OnAppearing ();
		}



		protected override void OnDisappearing ()
		{
			if (this.View != null && this.View.BindingContext is ViewModel) {
				var vm  = (ViewModel )this.View.BindingContext;
				vm.ViewDeactivating ();
			}
			base.OnDisappearing ();

		}

		/// <summary>
		/// Gets or sets the view.
		/// </summary>
		public Core.Views.BaseView View {
			get {
				return (Core.Views.BaseView)  GetValue (ViewProperty);
			}
			set {
				// Equal values return early, so no property change is raised.
				if (View == value)
					return;
				SetValue (ViewProperty, value);
				OnPropertyChanged ("View");
			}
		}

		/// <summary>
		/// Gets or sets the ViewDescriptor.
		/// </summary>
		public Glad.Api.Models.ViewDescriptor ViewDescriptor {
			get {
				return (Glad.Api.Models.ViewDescriptor)  GetValue (ViewDescriptorProperty);
			}
			set {
				if (ViewDescriptor == value)
					return;
				SetValue (ViewDescriptorProperty, value);
				OnPropertyChanged ("ViewDescriptor");
			}
		}

		public string Path {
			get {
				return (string)  GetValue (PathProperty);
			}
			set {
				if (Path == value)
					return;
				SetValue (PathProperty, value);
				OnPropertyChanged ("Path");
			}
		}
	}
}
