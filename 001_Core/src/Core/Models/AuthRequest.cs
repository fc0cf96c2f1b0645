namespace Core.Models
{
    /// <summary>
    /// Sent form-encoded to the token endpoint: e-mail and check-in date for a guest, the area
    /// UUID as Username for explore.
    /// </summary>
    public class AuthRequest
    {
        public AuthRequest ()
        {
        }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
