/*
 * Exposes the bound view descriptor as a map descriptor, or null when it is another kind.
 */
using Xamarin.Forms;
using Core.Views;

using Glad.Api.Models;

namespace Core.ViewModels
{
    public class MapViewModel : ViewModel
    {
		public MapViewModel ()
        {
        }

		public MapViewDescriptor Model{
			get{ return ViewFragmentDescriptor as MapViewDescriptor; }
		}
    }
}
