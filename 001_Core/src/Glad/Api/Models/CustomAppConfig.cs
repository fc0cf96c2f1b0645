/*
 * Holds per-app customizations: text overrides looked up by key, and lists of sections and actions
 * to hide. Each lookup matches case-insensitively and treats a null list as having no entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Glad.Api.Models
{
    public class StringOverride
    {
        public StringOverride()
        {
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class HiddenSection
    {
        public const string LocalRecommendations = "local-recommendations";

        public HiddenSection()
        {
        }

        public string Section { get; set; }
    }

    public class HiddenAction
    {
        public const string ViewRentalDetails = "view-rental-details";
        public const string RequestAppFeedback = "request-app-feedback";

        public HiddenAction()
        {
        }

        public string Action { get; set; }
    }

    public class CustomAppConfig
    {
        public CustomAppConfig()
        {
        }

        public List<StringOverride> StringOverrides { get; set; }

        public List<HiddenSection> HiddenSections { get; set; }

        public List<HiddenAction> HiddenActions { get; set; }

		/// <summary>
		/// Returns the Value of the first override whose Key equals key ignoring case, else
		/// defaultValue. For example, an override Welcome→Hi makes GetString("welcome", "Hello")
		/// return "Hi". A matching override with a null Value returns null, not the default. Every
		/// override's Key must be non-null, since Equals is called on it.
		/// </summary>
		public string GetString(string key, string defaultValue)
        {
			string retVal = defaultValue;

            if(StringOverrides != null)
            {
                var stringOverride = StringOverrides.FirstOrDefault(s => s.Key.Equals(key, StringComparison.OrdinalIgnoreCase));

                if(stringOverride != null)
                {
					retVal = stringOverride.Value;
                }
            }

            return retVal;
        }

        public bool IsSectionHidden(string section)
        {
            // Same rule as IsActionHidden: false when the list is null, and each entry scanned
            // needs a non-null Section.
            if(HiddenSections != null && HiddenSections.Any(s => s.Section.Equals(section, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            return false;
        }

        public bool IsActionHidden(string action)
        {
            if(HiddenActions != null && HiddenActions.Any(a => a.Action.Equals(action, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            return false;
        }
    }
}
