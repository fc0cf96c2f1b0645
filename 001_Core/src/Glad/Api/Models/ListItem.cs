namespace Glad.Api.Models
{
    /// <summary>
    /// A row of a simple or image list; Path or View is what opens when it is tapped.
    /// </summary>
    public class ListItem
    {
        public ListItem()
        {
        }

        public string Title { get; set; }

        public string SubTitle { get; set; }

        public string Icon { get; set; }

        public string Image { get; set; }

        public string Path { get; set; }

        public ViewDescriptor View { get; set; }
    }
}
