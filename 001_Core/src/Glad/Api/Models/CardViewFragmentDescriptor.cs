using System;
using System.Collections.Generic;
using Glad.Api.Models.Actions;

namespace Glad.Api.Models
{
    /// <summary>
    /// Base class for the server-described cards; the subclasses pick the layout.
    /// </summary>
    public class CardViewFragmentDescriptor : ViewFragmentDescriptor
    {
        public CardViewFragmentDescriptor()
        {
            // Starts empty rather than null.
            Groups = new List<string>();
        }

        public List<string> Groups { get; set; }

        public string Path { get; set; }

        /// <summary>
        /// Action1 and Action2 are the card's button actions; HasActions checks them.
        /// </summary>
        public BaseAction Action1 { get; set; }

        public BaseAction Action2 { get; set; }

        public ViewDescriptor View { get; set; }

        public string Title {get;set;}

        public string Image {get;set;}

        public string Icon { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// Height for the card's content area as given by the payload.
        /// </summary>
        public double ContentHeight { get; set; }

        public bool CanBeFavorited { get; set; }
        /// <summary>
        /// Endpoint used when CanBeFavorited is true.
        /// </summary>
        public string FavoritesPath { get; set; }

        public BaseAction PrimaryAction { get; set; }
        /// <summary>
        /// Sort key used when ordering the phase-of-stay cards.
        /// </summary>
        public int PhaseOfStayPrioritySortOrder { get; set; }
        /// <summary>
        /// Flag for if the card is of the custom phase of stay type (friday at 3:00 pick up laundry).
        /// </summary>
        public bool IsCustomPhaseOfStayCard { get; set; }

        /// <summary>
        /// Flag for if the card content is empty (usually with custom phase of stay types).
        /// </summary>
        public bool CardContentEmpty { get; set; }

        /// <summary>
        /// Flags the card as being updated remotely so the UI can update.
        /// </summary>
        public bool IsRemote { get; set; }
        /// <summary>
        /// Endpoint that supplies the update for a card whose IsRemote flag is set.
        /// </summary>
        public string RemotePath { get; set; }

        /// <summary>
        /// Forces a card to the top of the user's card list.
        /// </summary>
        public bool ForceToTopOfCardList { get; set; }

        public bool IsVeryTopCard { get; set; }

        /// <summary>
        /// True when at least one of the two button actions is set; either one alone is enough.
        /// </summary>
        public bool HasActions
        {
            get { return Action1 != null || Action2 != null; }
        }
    }
}
