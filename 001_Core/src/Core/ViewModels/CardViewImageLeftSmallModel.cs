/*
 * Pairs the small image-left card descriptor with CardViewModel, adding no members.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class CardViewImageLeftSmallModel : CardViewModel<CardViewImageLeftSmallFragmentDescriptor>
	{
		public CardViewImageLeftSmallModel ()
		{
		}
	}
}
