namespace Core.ViewModels
{
    /// <summary>
    /// A guest's name and e-mail picked from the address book, handed to the invitation form.
    /// </summary>
    public class InvitedGuestEntry
    {
        public InvitedGuestEntry()
        {
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }
    }
}
