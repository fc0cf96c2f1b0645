/*
 * Pairs the image-right card descriptor with CardViewModel, adding no members.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class CardViewImageRightModel : CardViewModel<CardViewImageRightFragmentDescriptor>
	{
		public CardViewImageRightModel ()
		{
		}
	}
}
