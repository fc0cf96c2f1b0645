/*
 * Defines the API client the app calls. Its methods map onto the raw service calls but take or
 * return richer types: Search and GetViewAsync yield view fragment descriptors instead of strings,
 * and SubmitGuestbook takes a typed request and a path instead of a raw string.
 */
using System;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using Refit;
using Core.Models;
using Glad.Api.Models;

namespace Core.Data
{
	public interface IApiServiceClient
	{
		Task<AuthResponse> Auth( AuthRequest request );
		Task<AuthResponse> Explore( AuthRequest request );
		Task<MyStay> MyStay();
		Task<MyStay> GetMyStay();
		/// <summary>
		/// Observable counterpart of GetViewAsync that yields the raw string rather than a
		/// descriptor.
		/// </summary>
		IObservable<string> GetView( string path, bool isRefresh = false );
		Task<ViewFragmentDescriptor> GetViewAsync(string path, bool isRefresh = false);
		Task<ViewFragmentDescriptor> Search(string id);
		Task<GuestBookRequestStatusMessage> SubmitGuestbook(string path, GuestBookRequest data, Stream stream);
		Task<InvitedGuestRequestStatusMessage> SubmitInvitedGuest(InvitedGuestRequest data);
		Task<bool> Delete(string path);
		Task<FavoriteItemRequestResponse> Favorite(string path);
		Task<bool> SubmitReview( string path, SuggestionReview review );
		Task<List<LocalArea>> GetAreas();
		Task<string> SendAnalytics(AnalyticsEvent[] events);
		Task<bool> MarkMessageAsRead(string path);
	}
}
