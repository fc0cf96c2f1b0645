using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Data
{
	/// <summary>
	/// Fills in the token on requests that carry an "Authorization: Bearer" header, as the
	/// [Headers("Authorization: Bearer")] methods of IApiService do; other requests pass unchanged.
	/// </summary>
	public class AuthenticatedHttpClientHandler : DelegatingHandler
	{
		readonly Func<Task<string>> getToken;

		public AuthenticatedHttpClientHandler (Func<Task<string>> getToken)
			: base (new HttpClientHandler ())
		{
			this.getToken = getToken;
		}

		protected override async Task<HttpResponseMessage> SendAsync (HttpRequestMessage request, CancellationToken cancellationToken)
		{
			var authorization = request.Headers.Authorization;
			if (authorization != null && authorization.Scheme == "Bearer") {
				var token = await getToken ().ConfigureAwait (false);
				request.Headers.Authorization = new AuthenticationHeaderValue (authorization.Scheme, token);
			}

			return await base.SendAsync (request, cancellationToken).ConfigureAwait (false);
		}
	}
}
