/*
 * Declares the HTTP calls to the guest API as a Refit interface, and Refit generates the client
 * from it at runtime. Three token calls post URL-encoded forms to one endpoint and differ only in
 * their X-CHANNEL header. The remaining calls send an Authorization header and return typed
 * models, strings or booleans.
 */
using System.IO;
using System.Net.Http;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Refit;
using Core.Models;
using Glad.Api.Models;
using Core.Services;

namespace Core.Data
{
	/// <summary>
	/// Because this attribute sits on the interface, every request asks for gzip-compressed
	/// responses.
	/// </summary>
	[Headers("Accept-Encoding: gzip")]
	public interface IApiService
	{
		[Headers("X-CHANNEL: guest")]
		[Post("/auth/token")]
		Task<AuthResponse> Auth([Body(BodySerializationMethod.UrlEncoded)] AuthRequest auth);

		[Headers("X-CHANNEL: explore")]
		[Post("/auth/token")]
		Task<AuthResponse> Explore([Body(BodySerializationMethod.UrlEncoded)] AuthRequest auth);

		[Headers("X-CHANNEL: changereservation")]
		[Post("/auth/token")]
		Task<AuthResponse> ChangeReservation([Body(BodySerializationMethod.UrlEncoded)] ChangeReservationAuthRequest auth);

		/// <summary>
		/// The header names only the Bearer scheme; this declaration writes no token value.
		/// </summary>
		[Headers("Authorization: Bearer")]
		[Get("/api/guest/mystay")]
		Task<MyStay> MyStay();

		/// <summary>
		/// The double-asterisk route keeps slashes in path unescaped, so a nested path such as
		/// a/b/c can be passed as one argument.
		/// </summary>
		[Headers("Authorization: Bearer")]
		[Get("/{**path}")]
		Task<string> GetView(string path);

		[Headers("Authorization: Bearer")]
		[Post("/api/analytics/track")]
		Task<string> SendAnalytics([Body(BodySerializationMethod.Json)] Glad.Api.Models.AnalyticsEvent[] events);

		/// <summary>
		/// Uses the same GET route as GetView; only the expected response type differs.
		/// </summary>
		[Headers("Authorization: Bearer")]
		[Get("/{**path}")]
		Task<bool> MarkMessageAsRead(string path);

		[Headers("Authorization: Bearer")]
		[Get("/view/search/{id}")]
		Task<string> Search(string id);

		/// <summary>
		/// Sends data and the stream as separate multipart parts, with the stream under the file
		/// name entry.jpg.
		/// </summary>
		[Multipart]
		[Headers("Authorization: Bearer")]
		[Post("/api/guest/guestbook/submit")]
		Task<GuestBookRequestStatusMessage> SubmitGuestbook(string data, [AttachmentName("entry.jpg")] Stream stream);

		[Headers("Authorization: Bearer")]
		[Post("/api/guest/mystay/invitedguests/invite")]
		Task<InvitedGuestRequestStatusMessage> SubmitInvitedGuest([Body(BodySerializationMethod.Json)] InvitedGuestRequest data);

		[Headers("Authorization: Bearer")]
		[Delete("/{**path}")]
		Task<bool> Delete(string path);

		[Headers("Authorization: Bearer")]
		[Get("/{**path}")]
		Task<FavoriteItemRequestResponse> Favorite(string path);

		[Headers("Authorization: Bearer")]
		[Post("/{**path}")]
		Task<bool> SubmitReview(string path, [Body(BodySerializationMethod.Json)] SuggestionReview review);

		/// <summary>
		/// Apart from the three token calls, this is the only method that declares no Authorization
		/// header.
		/// </summary>
		[Get("/api/explore/area/all")]
		Task<List<LocalArea>> GetAreas();
	}
}
