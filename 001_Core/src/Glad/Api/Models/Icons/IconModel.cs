namespace Glad.Api.Models.Icons
{
    /// <summary>
    /// A keyword that resolves to an icon name of the "icons" font; Search holds the words that find it.
    /// </summary>
    public class IconModel
    {
        public IconModel()
        {
        }

        public string Key { get; set; }

        public string Icon { get; set; }

        public string Search { get; set; }
    }
}
