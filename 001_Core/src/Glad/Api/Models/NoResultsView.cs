namespace Glad.Api.Models
{
    /// <summary>
    /// Text that a list shows when it has nothing to show.
    /// </summary>
    public class NoResultsView
    {
        public NoResultsView()
        {
        }

        public string Title { get; set; }

        public string SubTitle { get; set; }
    }
}
