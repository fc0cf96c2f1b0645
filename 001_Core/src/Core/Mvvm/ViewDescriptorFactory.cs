/*
 * Maps descriptor types to view-model types so a view can be built from a descriptor alone.
 * RegisterView must run for a descriptor type first. It also passes the view/view-model pair to
 * ViewFactory, which CreateView calls with the view-model type it looks up.
 */
using System;
using System.Collections.Generic;

using Core.Factory;
using Core.Views;

using Glad.Api.Models;
using Splat;
using Xamarin.Forms;

namespace Core.Mvvm
{
	public static class ViewDescriptorFactory
	{
		static Dictionary<Type, Type> ViewModelTypes = new Dictionary<Type, Type> ();

		public static void RegisterView<TView, TViewDescriptor,TViewModel> () where TView : View where TViewDescriptor : ViewFragmentDescriptor where TViewModel : ViewModel
		{
			ViewModelTypes[typeof(TViewDescriptor)] = typeof (TViewModel);
			ViewFactory.RegisterView<TView,TViewModel> ();
		}

		public static BaseView CreateView(ViewFragmentDescriptor viewFragmentDescriptor, string path, string filterGroupId)
		{	
			var descriptorType = viewFragmentDescriptor.GetType ();
			// Lookup matches the exact runtime type, so a subclass of a registered descriptor is
			// not found.
			if (ViewModelTypes.ContainsKey(descriptorType)) {
				var viewModelType = ViewModelTypes[viewFragmentDescriptor.GetType ()];

				return ViewFactory.CreateView (viewModelType, viewFragmentDescriptor, path, filterGroupId) as BaseView;
			}
			
			throw new ArgumentNullException("viewDescriptor", "Cannot find view model for view descriptor of type " + descriptorType.ToString ());
		}
	}
}
