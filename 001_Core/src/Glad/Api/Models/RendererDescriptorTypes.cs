/*
 * String type tags that name each renderer kind: lists, detail and web views, card layouts,
 * section pieces, dialogs and invited-guest screens. Each value is a distinct lowercase hyphenated
 * string, so each tag maps to exactly one constant here.
 */
namespace Glad.Api.Models
{
	public static class RendererDescriptorTypes
	{
		public const string MessageListView = "message-list";
		public const string MessageDetailView = "message-detail";
		public const string SimpleListView = "simple-list";
		public const string GroupViewListView = "group-list";
		public const string ImageListView = "image-list";
		public const string TabView = "tab-view";
		public const string WalkthroughView = "walkthrough-view";
		public const string MapView = "map-view";
		public const string DetailView = "detail-view";
		public const string GalleryView = "gallery-view";
		public const string GroupGalleryView = "group-gallery-view";
		public const string WebView = "web-view";
		public const string WeatherView = "weather-view";
		public const string GuestBookListView = "guest-book-list-view";
		/// <summary>
		/// These two values are the same strings as the View attributes on GuestBookViewDescriptor
		/// and GuestBookEditViewDescriptor, so they must be kept equal.
		/// </summary>
		public const string GuestBookView = "guest-book-view";
		public const string GuestBookEditView = "guest-book-edit-view";
		/// <summary>
		/// The card layouts that follow are each named for where the image sits or how items are
		/// arranged.
		/// </summary>
		public const string CardList = "card-list";
		public const string CardViewImageRight = "card-view-image-right";
		public const string CardViewImageLeft = "card-view-image-left";
		public const string CardViewImageLeftSmall = "card-view-image-left-small";
		public const string CardViewImageTop = "card-view-image-top";
		public const string CardViewImageWithDetails = "card-view-image-details";
		public const string CardViewUnit = "card-view-unit";
		public const string CardViewImageTopWithList = "card-view-image-top-list";
		public const string CardViewHorizontalList = "card-view-horizontal-list";
		public const string DialogBox = "dialog-box";
		/// <summary>
		/// The section pieces that follow all share the section-view prefix.
		/// </summary>
		public const string SectionViewList = "section-view-list";
		public const string SectionViewListSection = "section-view-list-section";
		public const string SectionViewActionBar = "section-view-action-bar";
		public const string SectionViewAddress = "section-view-address";
		public const string SectionViewImage = "section-view-image";
		public const string SectionViewReview = "section-view-review";
		public const string SectionViewImageTitle = "section-view-image-title";
		public const string SectionViewTitle = "section-view-title";
		public const string SectionViewTextBlock = "section-view-text-block";
		public const string SectionViewMapView = "section-view-map-view";
		public const string SectionViewActionList = "section-view-action-list";
		/// <summary>
		/// The invited-guest screens share the invite-guest prefix.
		/// </summary>
		public const string InvitedGuestsListView = "invite-guest-list-view";
		public const string InvitedGuestEditView = "invite-guest-edit-view";
		public const string InvitedGuestSelectFromContactsView = "invite-guest-select-from-contacts-view";
		public const string SuggestionReviewView = "suggestion-review-view";
	}
}
