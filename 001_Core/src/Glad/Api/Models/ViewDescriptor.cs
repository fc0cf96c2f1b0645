namespace Glad.Api.Models
{
    /// <summary>
    /// A descriptor that fills a whole page; its Title becomes the page title.
    /// </summary>
    public class ViewDescriptor : ViewFragmentDescriptor
    {
        public ViewDescriptor()
        {
        }

        public string Title { get; set; }
    }
}
