namespace Core.ViewModels
{
	/// <summary>
	/// View model of LoadingPage: busy while the page is shown.
	/// </summary>
	public class LoadingViewModel : ViewModel
	{
		string _Message;

		public LoadingViewModel ()
		{
			Message = "Loading...";
		}

		public string Message {
			get { return _Message; }
			set {
				if (_Message == value)
					return;

				SetProperty (ref _Message, value);
			}
		}

		public override void ViewActivating ()
		{
			IsBusy = true;
		}

		public override void ViewDeactivating ()
		{
			IsBusy = false;
		}
	}
}
