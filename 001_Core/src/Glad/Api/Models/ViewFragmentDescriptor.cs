using System.Reflection;

namespace Glad.Api.Models
{
    /// <summary>
    /// Root of every server descriptor; Renderer is the key the server sends in "renderer".
    /// </summary>
    public class ViewFragmentDescriptor
    {
        public ViewFragmentDescriptor()
        {
            // A descriptor made in code carries the key of its own View attribute; one read from JSON
            // gets the server's value.
            Renderer = GetType().GetCustomAttribute<ViewAttribute>(false)?.Type;
        }

        public string Renderer { get; set; }
    }
}
