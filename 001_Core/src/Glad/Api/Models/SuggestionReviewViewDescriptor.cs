namespace Glad.Api.Models
{
    /// <summary>
    /// Review form for one local suggestion: Name is the suggestion reviewed, Path the address the
    /// review is posted to.
    /// </summary>
    [View(Type = "suggestion-review-view")]
    public class SuggestionReviewViewDescriptor : ViewDescriptor
    {
        public SuggestionReviewViewDescriptor()
        {
        }

        public string Name { get; set; }

        public string Path { get; set; }
    }
}
