using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Glad.Api.Models.Actions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Glad.Api.Models
{
    /// <summary>
    /// Reads any property or element declared as a descriptor or an action into the class that its
    /// "renderer" or "type" key names through the [View] / [Action] attributes, at any depth.
    /// </summary>
    public class DescriptorJsonConverter : JsonConverter
    {
        // Key -> classes carrying it, found once in the assembly that holds the descriptors.
        static readonly Lazy<Dictionary<string, List<Type>>> views = new Lazy<Dictionary<string, List<Type>>>(() => FindTypes<ViewAttribute>(a => a.Type));
        static readonly Lazy<Dictionary<string, List<Type>>> actions = new Lazy<Dictionary<string, List<Type>>>(() => FindTypes<ActionAttribute>(a => a.Type));

        public override bool CanWrite
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(ViewFragmentDescriptor).IsAssignableFrom(objectType) || typeof(BaseAction).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var json = JObject.Load(reader);

            var isView = typeof(ViewFragmentDescriptor).IsAssignableFrom(objectType);
            var key = json.GetValue(isView ? "renderer" : "type", StringComparison.OrdinalIgnoreCase)?.ToString();

            var type = FindType(isView ? views.Value : actions.Value, key, objectType);
            if (type == null)
                return null;

            var value = Activator.CreateInstance(type);
            using (var jsonReader = json.CreateReader())
            {
                serializer.Populate(jsonReader, value);
            }

            return value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException("DescriptorJsonConverter only reads.");
        }

        /// <summary>
        /// The first class with the key that fits the declared type; else the declared type itself
        /// when it can be created, else null.
        /// </summary>
        static Type FindType(Dictionary<string, List<Type>> types, string key, Type objectType)
        {
            List<Type> candidates;
            if (key != null && types.TryGetValue(key, out candidates))
            {
                var match = candidates.FirstOrDefault(t => objectType.IsAssignableFrom(t));
                if (match != null)
                    return match;
            }

            return objectType.IsAbstract ? null : objectType;
        }

        static Dictionary<string, List<Type>> FindTypes<TAttribute>(Func<TAttribute, string> key) where TAttribute : Attribute
        {
            var types = new Dictionary<string, List<Type>>(StringComparer.OrdinalIgnoreCase);

            foreach (var type in typeof(DescriptorJsonConverter).Assembly.GetTypes())
            {
                var attribute = type.GetCustomAttribute<TAttribute>(false);
                if (attribute == null || type.IsAbstract || key(attribute) == null)
                    continue;

                List<Type> list;
                if (!types.TryGetValue(key(attribute), out list))
                    types[key(attribute)] = list = new List<Type>();
                list.Add(type);
            }

            return types;
        }
    }
}
