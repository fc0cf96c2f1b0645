using System;

namespace Glad.Api.Models
{
    /// <summary>
    /// Names the renderer key (a RendererDescriptorTypes value) that the server sends for a descriptor class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewAttribute : Attribute
    {
        public ViewAttribute()
        {
        }

        public string Type { get; set; }
    }
}
