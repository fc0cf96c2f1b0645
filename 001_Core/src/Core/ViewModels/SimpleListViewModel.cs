/*
 * Handles navigation for a plain list. A non-null selection pushes a page for the selected
 * ListItem's Path and Title, then resets the selection to null. Model casts the bound descriptor
 * to ListViewDescriptor.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Core.Mvvm;
using Core.Data;
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class SimpleListViewModel : ViewModel
	{
		public SimpleListViewModel ()
		{
		}

		protected async override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged (e);


			if (e.PropertyName == nameof (SelectedItem) && SelectedItem != null) {
				await PushViewPageAsync (SelectedItem.Path, SelectedItem.Title);

				// Clearing the selection re-enters the handler with null, which does nothing. The
				// row can then be chosen again.
				SelectedItem = null;
			} 
		}

		#region Properties

		public ListItem SelectedItem {
			get { return _SelectedItem; }
			set {
				if (_SelectedItem == value)
					return;

				SetProperty (ref _SelectedItem, value);
			}
		}

		ListItem _SelectedItem;

		public ListViewDescriptor Model {
			get { return ViewFragmentDescriptor as ListViewDescriptor; }
		}

		#endregion
	}
}
