using Glad.Api.Models;

namespace Core.ViewModels
{
	/// <summary>
	/// CardListViewModel also wraps "card-view-unit" and unknown renderers in this model, so it
	/// takes the base card descriptor: the cast in ViewModel&lt;T&gt; would throw for those with
	/// CardViewImageLeftFragmentDescriptor.
	/// </summary>
	public class CardViewImageLeftModel : CardViewModel<CardViewFragmentDescriptor>
	{
		public CardViewImageLeftModel ()
		{
		}
	}
}
