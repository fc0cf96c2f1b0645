using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Data;
using Core.Services;
using Glad.Api.Models;
using Xamarin.Forms;

namespace Core
{
	/// <summary>
	/// Who is signed in: the token and explore flag survive restarts in the secure store, while
	/// the stay and areas are held only for the running app.
	/// </summary>
	public class IdentityContext
	{
		const string IdentityKey = "identity";
		const string WalkthroughKey = "walkthrough";
		const string ServiceId = "Glad";

		public IdentityContext ()
		{
		}

		public static IdentityContext Current { get; private set; }

		public string Token { get; private set; }

		public bool IsExplore { get; private set; }

		public bool IsAuthenticated {
			get { return Token.HasValue (); }
		}

		/// <summary>
		/// The stay last loaded or set; null until then.
		/// </summary>
		public MyStay MyStay { get; private set; }

		public MyAreas MyAreas { get; private set; }

		static ISecureStore SecureStore {
			get { return DependencyService.Get<ISecureStore> (); }
		}

		/// <summary>
		/// Restores the identity saved by the last sign-in; without one the context is signed out.
		/// </summary>
		public static void Create ()
		{
			var stored = SecureStore.Get<Dictionary<string, string>> (IdentityKey, ServiceId);

			if (stored == null) {
				Current = new IdentityContext ();
				return;
			}

			Current = new IdentityContext {
				Token = stored["token"],
				IsExplore = stored["explore"] == bool.TrueString
			};
		}

		public static void Create (string token, bool isExplore = false)
		{
			Current = new IdentityContext {
				Token = token,
				IsExplore = isExplore
			};

			SecureStore.Save (IdentityKey, new Dictionary<string, string> {
				{ "token", token },
				{ "explore", isExplore.ToString () }
			}, ServiceId);
		}

		public void Clear ()
		{
			SecureStore.Delete (IdentityKey, ServiceId);
			Current = new IdentityContext ();
		}

		/// <summary>
		/// The held stay is returned unless a refresh is asked for; ApiServiceClient.MyStay reads
		/// the cached copy when offline.
		/// </summary>
		public async Task<MyStay> GetMyStay (bool refresh = false)
		{
			if (MyStay == null || refresh) {
				MyStay = await new ApiServiceClient ().MyStay ().ConfigureAwait (false);
			}

			return MyStay;
		}

		public void SetMyStay (MyStay myStay)
		{
			MyStay = myStay;
		}

		public void SetMyAreas (MyAreas myAreas)
		{
			MyAreas = myAreas;
		}

		public Task SetHasViewedWalkthrough (bool value)
		{
			SecureStore.Save (WalkthroughKey, value, ServiceId);
			return Task.FromResult (true);
		}
	}
}
