/*
 * Action model typed "favorite-action", preset with an icon and the favorite analytics tag,
 * carrying a Path and the current favorited state.
 */
using System;

namespace Glad.Api.Models.Actions
{
    [Action(Type = "favorite-action")]
    public class FavoriteAction : BaseAction
    {
        public FavoriteAction()
        {
            this.Icon = "pancakes";
            this.Track = new AnalyticsEvent { ActionTag = ApiActions.Favorite };
        }

        public string Path { get; set; }
        public bool IsFavorited { get; set; }
    }
}
