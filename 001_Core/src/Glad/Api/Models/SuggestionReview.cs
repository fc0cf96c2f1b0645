namespace Glad.Api.Models
{
    /// <summary>
    /// The review a guest sends for a suggestion.
    /// </summary>
    public class SuggestionReview
    {
        public SuggestionReview()
        {
        }

        public int Rating { get; set; }

        public string Title { get; set; }

        public string Review { get; set; }
    }
}
