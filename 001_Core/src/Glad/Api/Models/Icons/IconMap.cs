using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Glad.Api.Models.Icons
{
    /// <summary>
    /// Every icon name of Icon keyed by itself, plus the item-type keys that the server sends. Keys
    /// must stay unique whatever their case, since IconHelper builds a dictionary of them lowercased.
    /// </summary>
    public static class IconMap
    {
        public static List<IconModel> Icons { get; } = typeof(Icon)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(field => (string)field.GetValue(null))
            .Distinct()
            .Select(name => new IconModel { Key = name, Icon = name, Search = name + " " + name.Replace('-', ' ') })
            .Concat(new[]
            {
                new IconModel { Key = "activity", Icon = Icon.TICKET, Search = "activity activities" },
                new IconModel { Key = "conciergeitem", Icon = Icon.CONCIERGE, Search = "conciergeitem concierge item" },
                new IconModel { Key = "directory", Icon = Icon.BOOKS, Search = "directory" },
                new IconModel { Key = "event", Icon = Icon.CALENDAR, Search = "event events" },
                new IconModel { Key = "pointofinterest", Icon = Icon.MAP_MARKER, Search = "pointofinterest point of interest" },
                new IconModel { Key = "restaurant", Icon = Icon.FORK, Search = "restaurant restaurants dining" },
            })
            .ToList();
    }
}
