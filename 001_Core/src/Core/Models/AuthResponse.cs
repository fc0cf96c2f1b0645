using Glad.Api.Models;

namespace Core.Models
{
    /// <summary>
    /// The token answer keeps the server's field names; MyStay is not sent by the server but
    /// filled in by ApiServiceClient after sign-in.
    /// </summary>
    public class AuthResponse
    {
        public AuthResponse ()
        {
        }

        public string access_token { get; set; }

        public MyStay MyStay { get; set; }
    }
}
