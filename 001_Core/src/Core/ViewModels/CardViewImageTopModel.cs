/*
 * Pairs the image-top card descriptor with CardViewModel, adding no members.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class CardViewImageTopModel : CardViewModel<CardViewImageTopFragmentDescriptor>
	{
		public CardViewImageTopModel ()
		{
		}
	}
}
