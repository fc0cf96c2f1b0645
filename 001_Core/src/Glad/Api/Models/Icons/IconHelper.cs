/*
 * Resolves a free-form key to an icon name from IconMap.Icons. GetIcon tries the key, then an
 * exact icon name, then the first icon whose search text contains the key, and returns an empty
 * string when nothing matches. ToIcon passes blank input through and lower-cases the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Glad.Api.Models.Icons
{
    public class IconHelper
    {
        private static Dictionary<string, IconModel> iconMap;

        static IconHelper()
        {
            iconMap = new Dictionary<string,IconModel>(StringComparer.OrdinalIgnoreCase);
            // Keys are lower-cased under the default case-sensitive comparer, and two keys that
            // differ only in case make ToDictionary throw on first use of IconHelper.
            iconMap = IconMap.Icons.ToDictionary(k => k.Key.ToLower());
        }

        public static string GetIcon(string key)
        {
            // Throws on a null key; ToIcon filters nulls out before calling.
            key = key.ToLower();

            if (iconMap.ContainsKey(key))
            {
                return iconMap[key].Icon;
            }
            else
            {
                var icon = IconMap.Icons.Where(i => i.Icon == key).FirstOrDefault();
                if (icon != null)
                {
                    return icon.Icon;
                }

                // Substring fallback taking the first match in dictionary order, which Dictionary
                // does not define; a whitespace-only key reaches GetIcons, which returns every
                // icon for it.
                var results = GetIcons(key);
                if (results.Count() > 0)
                {
                    return results.FirstOrDefault().Icon;
                }
            }

            return string.Empty;
        }

        public static List<IconModel> GetIcons(string search)
        {
            if (string.IsNullOrWhiteSpace(search))
            {
                return iconMap.Select(d => d.Value).ToList();
            }
            else
            {
                return iconMap.Select(d => d.Value).Where(d => d.Search.Contains(search)).ToList();
            }
        }
    }

    public static class IconExtensions
    {
        public static string ToIcon(this string key)
        {
            if (!string.IsNullOrWhiteSpace(key))
            {
                return IconHelper.GetIcon(key.ToLower()).ToLower();
            }
            return key;
        }

        /// <summary>
        /// With a null key and prefix "x" the lookup key is "x", since concatenation treats null as
        /// empty.
        /// </summary>
        public static string ToIcon(this string key, string prefix)
        {
            key = prefix + key;
            return ToIcon(key);
        }
    }

    public class DefaultIcons
    {
        public DefaultIcons()
        {
        }

        public static readonly string Activity = "activity";
        public static readonly string ConciergeItem = "conciergeitem";
        public static readonly string Directory = "directory";
        public static readonly string Event = "event";
        public static readonly string PointOfInterest = "pointofinterest";
        public static readonly string Restaurant = "restaurant";
        public static readonly string Property = Icon.SIGN;
    }
}
