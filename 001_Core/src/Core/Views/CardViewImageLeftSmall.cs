/*
 * The same layout as CardViewImageLeft, with a smaller 60 image.
 */
namespace Core.Views
{
	public class CardViewImageLeftSmall : CardViewImageLeft
	{
		public CardViewImageLeftSmall () : base (false, 60)
		{
		}
	}
}
