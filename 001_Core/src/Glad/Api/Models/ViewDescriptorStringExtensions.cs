using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Glad.Api.Models
{
    /// <summary>
    /// Turns the view JSON that the server sends into its descriptor.
    /// </summary>
    public static class ViewDescriptorStringExtensions
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            Converters = { new DescriptorJsonConverter() }
        };

        /// <summary>
        /// An empty or null string gives null.
        /// </summary>
        public static ViewFragmentDescriptor ToView(this string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return null;

            return JsonConvert.DeserializeObject<ViewFragmentDescriptor>(json, settings);
        }

        public static Task<ViewFragmentDescriptor> ToViewAsync(this string json)
        {
            return Task.Run(() => json.ToView());
        }
    }
}
