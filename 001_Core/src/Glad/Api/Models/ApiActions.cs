/*
 * String tags that identify app actions; action models put one in their AnalyticsEvent.ActionTag,
 * as FavoriteAction does with Favorite and FacebookAction with FacebookFeed. Every value starts
 * with "glad_" except GuestPortalGuestBook, and names do not always mirror values, as
 * GetDirections is "glad_map_directions".
 */
namespace Glad.Api.Models
{
    public class ApiActions
    {
        // Intrinsically Defined
        public const string ItemListing = "glad_item_listing";
        public const string ReviewListing = "glad_review_listing";
        public const string ItemDetails = "glad_item_details";
        public const string GroupedItemListing = "glad_grouped_item_listing";
        public const string AdvancedGroupedItemListing = "glad_advanced_grouped_item_listing";
        public const string AdvancedItemListing = "glad_advanced_item_listing";
        public const string GeoItemListing = "glad_geo_listing";

        /// <summary>
        /// Const values are copied into each compiled caller, so editing one here requires
        /// rebuilding every assembly that uses it.
        /// </summary>
        public const string ViewUrl = "glad_view_url";
        public const string InternalGladForm = "glad_form";
        public const string ViewHtml = "glad_view_full_text";
        public const string ViewGuestPortalModal = "glad_view_modal";
        public const string ExternalViewUrl = "glad_external_view_url";
        public const string Call = "glad_call";
        public const string Favorite = "glad_favorite";
        public const string SMS = "glad_sms";
        public const string Share = "glad_share";
        public const string ShareEmail = "glad_share_email";
        /// <summary>
        /// Separate from FacebookFeed, which FacebookAction tags its events with; the two values
        /// differ.
        /// </summary>
        public const string ShareFacebook = "glad_share_facebook";
        public const string ShareSMS = "glad_share_sms";
        public const string ShareTwitter = "glad_share_twitter";
        public const string FacebookFeed = "glad_facebook_feed";
        public const string Like = "glad_like";
        public const string Email = "glad_email";
        public const string Map = "glad_map";
        public const string GetDirections = "glad_map_directions";
        public const string View = "glad_view";
        public const string Search = "glad_search";
        public const string ViewMedia = "glad_view_media";
        public const string SwitchArea = "glad_switch_area";
        public const string ViewMessages = "glad_view_messages";
        public const string Logout = "glad_logout";
        public const string ViewAccess = "glad_view_access";
        public const string ViewReviews = "glad_view_reviews";
        public const string Redeem = "glad_redeem_offer";
        public const string ViewWeather = "glad_view_weather";
        public const string Invite = "glad_invite";
        public const string SearchCriteria = "glad_search_criteria";
        public const string CallApi = "glad_call_api";
        public const string InappropriateContent = "glad_content_inappropriate";
        public const string ViewGuestbookEntry = "glad_guestbook_details";

        /// <summary>
        /// Guest book list and edit tags; the details tag ViewGuestbookEntry above uses its own
        /// "glad_guestbook_details" value.
        /// </summary>
        public const string GuestBookList = "glad_guestbook_list";
        public const string GuestBookEdit = "glad_guestbook_edit";

        /// <summary>
        /// The one tag without the "glad_" prefix; it holds the same text as Icon.GUESTBOOK, though
        /// the two constants are independent.
        /// </summary>
        public const string GuestPortalGuestBook = "guestbook";
    }
}
