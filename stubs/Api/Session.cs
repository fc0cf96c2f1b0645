// Part of the stand-in for the rental-guest API server: what an issued token stands for.
using System.Text.Json.Nodes;

public class Session
{
    public string Token { get; set; }

    /// <summary>
    /// The reservation signed in with the guest or changereservation channel; null when exploring.
    /// </summary>
    public JsonObject Reservation { get; set; }

    public string StayKey { get; set; }

    public bool IsExplore
    {
        get { return Reservation == null; }
    }

    /// <summary>
    /// Whose favourites and read messages these are: a guest keeps them across sign-ins of the
    /// same reservation, an explorer only for the token.
    /// </summary>
    public string Owner
    {
        get { return Reservation != null ? "reservation:" + Store.Text(Reservation["key"]) : "token:" + Token; }
    }
}
