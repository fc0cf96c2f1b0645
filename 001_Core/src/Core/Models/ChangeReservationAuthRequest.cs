namespace Core.Models
{
    /// <summary>
    /// Sent form-encoded to the token endpoint: the guest UUID as Username and the vacation UUID
    /// as Password.
    /// </summary>
    public class ChangeReservationAuthRequest
    {
        public ChangeReservationAuthRequest ()
        {
        }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
