/*
 * Wraps a Refit-generated REST interface in an HttpClient whose handler takes the current identity
 * token, and adds sign-in bookkeeping, offline caching and retries on top. Sign-in calls store the
 * returned access token in IdentityContext and then load the stay record, which is cached under a
 * fixed key in Akavache's LocalMachine store so it can be read offline. View content is fetched as
 * raw strings, retried on WebException, and cached under keys built from the API key and the path
 * with one leading slash removed. GetViewAsync, GetView, RemoveCachedView and SubmitGuestbook all
 * build keys this way, so they address the same entries. The remaining calls pass straight through
 * to the service.
 */
using System;
using Core.Models;
using ModernHttpClient;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using Polly;
using System.Reactive.Linq;
using Glad.Api.Models;
using System.Reactive.Subjects;
using System.Reactive;
using System.IO;
using Akavache;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System.Collections.Generic;

// https://github.com/akavache/Akavache

namespace Core.Data
{
	public class ApiServiceClient : IApiServiceClient
	{
		IApiService service;
		HttpClient client;

		/// <summary>
		/// Every cache key begins with this value from the configured API key, so entries written
		/// under one key are never read under another.
		/// </summary>
		string cachePrefix;

		public ApiServiceClient()
		{
			client = GetClient();
			service = RestService.For<IApiService> (client);
			cachePrefix = App.Instance.Config.ApiKey;
		}

		HttpClient GetClient()
		{
			// The token getter runs for each request and yields an empty string while no identity
			// exists.
			var handler = new AuthenticatedHttpClientHandler(() =>  {
				var authToken = string.Empty;
				if (IdentityContext.Current != null) {
					authToken = IdentityContext.Current.Token;
				}
				return Task.FromResult(authToken);
			});

			return new HttpClient(handler)
			{
				BaseAddress = new Uri(App.Instance.Config.BaseApiUrl),
			};
		}

		public async Task<AuthResponse> Auth(AuthRequest request)
		{
			var authResponse = await service.Auth(request).ConfigureAwait (false);

			if (authResponse != null) {
				// The identity must exist before MyStay runs, because the handler reads
				// IdentityContext.Current to authorize the stay request.
				IdentityContext.Create (authResponse.access_token);

				var myStay = await MyStay ().ConfigureAwait (false);
				IdentityContext.Current.SetMyStay (myStay);
				authResponse.MyStay = myStay;
			}

			return authResponse;
		}

		public async Task<AuthResponse> Explore(AuthRequest request)
		{
			var authResponse = await service.Explore(request).ConfigureAwait (false);

			if (authResponse != null) {
				// Explore passes true as the second argument and, unlike Auth, does not copy the
				// stay onto the response.
				IdentityContext.Create (authResponse.access_token, true);

				var myStay = await MyStay ().ConfigureAwait (false);
				IdentityContext.Current.SetMyStay (myStay);
			}

			return authResponse;
		}

		public async Task<AuthResponse> ChangeReservation (ChangeReservationAuthRequest request)
		{
			var authResponse = await service.ChangeReservation (request).ConfigureAwait (false);

			if (authResponse != null) {
				// IdentityContext.Current is used without a null check, so this call needs an
				// identity that already exists.
				IdentityContext.Current.Clear ();
				IdentityContext.Create (authResponse.access_token);
				var myStay = await MyStay ().ConfigureAwait (false);
				IdentityContext.Current.SetMyStay (myStay);
				authResponse.MyStay = myStay;
			}

			return authResponse;
		}

		/// <summary>
		/// Calls the service directly, with no cache read or write, unlike MyStay.
		/// </summary>
		public async Task<MyStay> GetMyStay()
		{
			return await service.MyStay ().ConfigureAwait (false);
		}

		public async Task<MyStay> MyStay ()
		{
			MyStay myStay = null;

			// Online, the fetched stay overwrites the "mystay" entry, even when it is null.
			// Offline, the cached copy is returned, or null if none was ever stored. A failed
			// online fetch propagates.
			if (await IsConnected())
			{
				myStay = await service.MyStay().ConfigureAwait(false);
				await BlobCache.LocalMachine.InsertObject<MyStay>("mystay", myStay);
			}
			else
			{
				try
				{
					myStay = await BlobCache.LocalMachine.GetObject<MyStay>("mystay");
				}
				catch (KeyNotFoundException) {
					myStay = null;
				}
				catch (Exception) {
					throw;
				}
			}

			return myStay;
		}

		public async Task<ViewFragmentDescriptor> Search (string id)
		{
			ViewFragmentDescriptor descriptor = null;

			if (await IsConnected ()) 
			{
				// Waits 2^attempt seconds between tries (2, 4, then 8 s). The exception from the
				// fourth failure propagates. Offline, null is returned without a request.
				var retryPolicy = Policy.Handle<WebException> ().WaitAndRetryAsync (3, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)));

				var view = await retryPolicy.ExecuteAsync(async () =>
				{
					return await service.Search(id).ConfigureAwait(false);
				});

				descriptor = view.ToView();
			}

			return descriptor;
		}

		public async Task<ViewFragmentDescriptor> GetViewAsync(string path, bool isRefresh = false)
		{
			// Only one slash is removed, so "//a" becomes "/a".
			if (path.StartsWith ("/"))
				path = path.Substring (1);

			var key = GetCacheKey (path);

			var cache = BlobCache.LocalMachine;

			// A refresh online skips the cache read and stores and returns the fetched view; a
			// failed fetch returns the cached copy instead. Offline it reads the cache as any
			// other call does.
			if (isRefresh && await IsConnected())
			{
				// With one argument, this call resolves to the private overload, which returns the
				// raw string and is empty on any failure or while offline.
				var freshView = await GetViewAsync(path).ConfigureAwait(false);
				if (freshView.HasValue())
					await cache.InsertObject(key, freshView);
				else
					freshView = await cache.GetObject<string>(key).Catch<string, KeyNotFoundException>(missing => Observable.Return(freshView));
				return await freshView.ToViewAsync().ConfigureAwait(false);
			}

			// The cached entry, if any, is emitted first, then the fetched one. The predicate
			// lets a fetch run on every call online; offline a cached entry is kept as it is.
			// A failed fetch (an empty view) is not cached.
			var fromFetch = cache.GetAndFetchLatest (key,
				() => GetViewAsync(path),
				offset => CrossConnectivity.Current.IsConnected,
				cacheValidationPredicate: view => view.HasValue());

			// Each emitted view that has content is written back under the key, including a cached
			// copy that is re-emitted.
			fromFetch.Subscribe (async (view) => {
				if (view.HasValue())
					await cache.InsertObject(key, view);
			});

			// Only the first value is awaited, so when a cached entry exists the caller gets it,
			// and the new fetch only updates the cache for later calls.
			var cachedView = await fromFetch.FirstOrDefaultAsync();

			return await cachedView.ToViewAsync().ConfigureAwait(false);
		}

		/// <summary>
		/// Returns raw strings, not views. Because the predicate is always true, a fetch is
		/// attempted even offline, where it yields an empty string that the validation predicate
		/// keeps out of the cache.
		/// </summary>
		public IObservable<string> GetView (string path, bool isRefresh = false)
		{
			if (path.StartsWith ("/"))
				path = path.Substring (1);

			var key = GetCacheKey (path);

			var cache = BlobCache.LocalMachine;

			// A refresh skips the cached copy and emits the fetched view alone.
			if (isRefresh)
				return Observable.FromAsync (() => GetViewAsync (path));

			var fromFetch = cache.GetAndFetchLatest (key,
				() => GetViewAsync(path),
				offset => true,
				cacheValidationPredicate: view => view.HasValue());

			return fromFetch;
		}

		async Task<string> GetViewAsync (string path) 
		{
			string view = string.Empty;

			// Offline, the service is never called and the empty string signals failure to
			// callers.
			if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected) 
			{
				// Once the retries are exhausted, the exception is captured instead of thrown,
				// handed to App.Instance.HandleException, and the empty string is returned.
				var policyResult = await Policy
					.Handle<WebException>()
					.WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
					.ExecuteAndCaptureAsync (async () => await service.GetView(path).ConfigureAwait(false)).ConfigureAwait(false);

				if (policyResult.Outcome == OutcomeType.Successful) 
				{
					view = policyResult.Result;
				} else {
					App.Instance.HandleException (policyResult.FinalException);
				}
			} 

			return view;
		}

		public void RemoveCachedView(string path)
		{
			// The key is normalized the same way as in GetViewAsync, so "/a" and "a" remove the
			// same entry.
			BlobCache.LocalMachine.Invalidate(GetPathCacheKey(path));
		}

		string GetPathCacheKey(string path)
		{
			if (path.StartsWith("/"))
				path = path.Substring(1);

			return GetCacheKey(path);
		}

		string GetCacheKey(string path)
		{
			return $"{cachePrefix}|{path}";
		}

		public async Task<string> SendAnalytics(AnalyticsEvent[] events)
		{
			return await service.SendAnalytics (events).ConfigureAwait(false);
		}

		public async Task<GuestBookRequestStatusMessage> SubmitGuestbook(string path, GuestBookRequest data, Stream stream)
		{
			var result = await service.SubmitGuestbook(JsonConvert.SerializeObject(data), stream).ConfigureAwait(false);

			// The invalidation runs only after a successful submission, so the next read of that
			// path fetches again. An empty path skips it.
			if (StringExtensions.HasValue(path)) 
			{
				if (path.StartsWith("/"))
					path = path.Substring(1);

				var key = GetCacheKey(path);

				await BlobCache.LocalMachine.Invalidate(key);
			}

			return result;
		}
		public async Task<InvitedGuestRequestStatusMessage> SubmitInvitedGuest(Glad.Api.Models.InvitedGuestRequest data)
		{
			return await service.SubmitInvitedGuest(data).ConfigureAwait(false);
		}

		/// <summary>
		/// These path-based calls strip the slash the same way but leave the cache untouched.
		/// </summary>
		public async Task<bool> Delete(string path) 
		{
			if (path.StartsWith("/"))
				path = path.Substring(1);

			return await service.Delete (path).ConfigureAwait (false);
		}
		public async Task<FavoriteItemRequestResponse> Favorite(string path)
		{
			if (path.StartsWith("/"))
				path = path.Substring(1);

			return await service.Favorite(path).ConfigureAwait(false);
		}

		public async Task<bool> SubmitReview(string path, SuggestionReview review)
		{
			if (path.StartsWith("/"))
				path = path.Substring(1);

			return await service.SubmitReview(path, review).ConfigureAwait(false);
		}

		public async Task<List<LocalArea>> GetAreas()
		{
			return await service.GetAreas().ConfigureAwait(false);
		}

		public static async Task<bool> IsConnected()
		{
			// The delay completes at once; the result is the connectivity flag at the time of the
			// call.
			await Task.Delay(0);
			return CrossConnectivity.Current.IsConnected;
		}

		public async Task<bool> MarkMessageAsRead(string path)
		{
			if (path.StartsWith("/"))
				path = path.Substring(1);

			return await service.MarkMessageAsRead(path).ConfigureAwait(false);
		}
	}
}
