using System;
using System.Collections.Generic;
using Core.Views;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core
{
	/// <summary>
	/// Registry of which page or view shows which view model; creating one builds both and binds
	/// them together.
	/// </summary>
	public static class ViewFactory
	{
		static Dictionary<Type, Type> PageTypes = new Dictionary<Type, Type> ();
		static Dictionary<Type, Type> ViewTypes = new Dictionary<Type, Type> ();

		public static void RegisterPage<TPage, TViewModel> () where TPage : Page where TViewModel : ViewModel
		{
			PageTypes[typeof(TViewModel)] = typeof(TPage);
		}

		public static void RegisterView<TView, TViewModel> () where TView : View where TViewModel : ViewModel
		{
			ViewTypes[typeof(TViewModel)] = typeof(TView);
		}

		/// <summary>
		/// init runs last, after the page is bound, so what it sets reaches the page through its
		/// bindings. includeNavigationContainer is accepted for the callers but not used.
		/// </summary>
		public static Page CreatePage<TViewModel> (Action<TViewModel, Page> init = null, bool includeNavigationContainer = true, bool modal = false) where TViewModel : ViewModel
		{
			var page = (Page)Activator.CreateInstance (PageTypes[typeof(TViewModel)]);
			var viewModel = (TViewModel)Activator.CreateInstance (typeof(TViewModel));

			viewModel.Navigation = page.Navigation;
			page.BindingContext = viewModel;

			// A modal page is left through its own close item, not a back arrow.
			if (modal)
				NavigationPage.SetHasBackButton (page, false);

			if (init != null)
				init (viewModel, page);

			return page;
		}

		public static object CreateView (Type viewModelType, ViewFragmentDescriptor viewFragmentDescriptor, string path, string filterGroupId)
		{
			var view = (View)Activator.CreateInstance (ViewTypes[viewModelType]);
			var viewModel = (ViewModel)Activator.CreateInstance (viewModelType);

			viewModel.Path = path;
			viewModel.FilterGroupId = filterGroupId;
			viewModel.ViewFragmentDescriptor = viewFragmentDescriptor;

			var baseView = view as BaseView;
			if (baseView != null)
				baseView.Model = viewFragmentDescriptor as ViewDescriptor;

			view.BindingContext = viewModel;
			viewModel.ViewLoaded ();

			return view;
		}
	}
}
