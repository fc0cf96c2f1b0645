/*
 * Pairs the unit card descriptor with CardViewModel, adding no members.
 */
using Glad.Api.Models;

namespace Core.ViewModels
{
	public class CardViewUnitModel : CardViewModel<CardViewUnitFragmentDescriptor>
	{
		public CardViewUnitModel ()
		{
		}
	}
}
