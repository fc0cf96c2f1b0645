/*
 * The same layout as CardViewImageLeft, with the image on the right.
 */
namespace Core.Views
{
	public class CardViewImageRight : CardViewImageLeft
	{
		public CardViewImageRight () : base (true, 100)
		{
		}
	}
}
