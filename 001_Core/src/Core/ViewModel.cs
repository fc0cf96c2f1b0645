/*
 * Typed view model: each change to the base ViewFragmentDescriptor is cast to T and stored in
 * Model, which hides the base Model.
 */
using System;

namespace Core
{
	public class ViewModel<T> : ViewModel
		where T : Glad.Api.Models.ViewFragmentDescriptor
	{
		T _Model;

		public ViewModel()
		{

		}

		protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			if (e.PropertyName == nameof(ViewFragmentDescriptor))
			{
				// The cast throws if the descriptor is not a T.
				this.Model = (T)this.ViewFragmentDescriptor;
			}
		}

		public new T Model
		{
			get { return _Model; }
			set
			{
				if (object.Equals(_Model, value))
					return;

				SetProperty(ref _Model, value);
			}
		}
	}
}
