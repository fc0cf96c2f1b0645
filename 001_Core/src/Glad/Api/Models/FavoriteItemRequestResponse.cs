/*
 * Favorite request result: the new favorited state and a button title.
 */
namespace Glad.Api.Models
{
    public class FavoriteItemRequestResponse
    {
        public FavoriteItemRequestResponse()
        {
        }

        public bool IsFavorited { get; set; }
        public string ButtonTitle { get; set; }
    }
}
