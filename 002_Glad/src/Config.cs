/*
 * Supplies fixed app settings through Core.IConfig, where each getter returns a literal or flag
 * computed afresh on every read, with no shared state. Only the API base URL depends on the
 * environment.
 */
using System.Collections.Generic;

namespace Glad
{
    public class Config : Core.IConfig
    {
        /// <summary>
        /// As a public const, this value is copied into every assembly that references it, so
        /// changing it requires rebuilding those assemblies too.
        /// </summary>
        public const string UriScheme = "comgarvovanskyrun";
        public Config()
        {
        }

        public string BranchKey
        {
            get
            {
                return "YOUR_BRANCH_KEY";
            }
        }

        public string AppIconName
        {
            get
            {
                return "TorroFen";
            }
        }

        public string BaseApiUrl
        {
            get
            {
                // The environment variable is read on every access, so a changed GLAD_API_URL
                // takes effect without restarting; the fallback applies only when it is null.
                return System.Environment.GetEnvironmentVariable("GLAD_API_URL") ?? "https://api2.rental-guest.example";
            }
        }

        public string ApiKey
        {
            get
            {
                return "YOUR_API_KEY";
            }
        }
        public string UrbanAirshipDevKey
        {
            get
            {
                return "YOUR_URBAN_AIRSHIP_DEV_KEY";
            }
        }
        public string UrbanAirshipDevSecret
        {
            get
            {
                return "YOUR_URBAN_AIRSHIP_DEV_SECRET";
            }
        }
        public string UrbanAirshipProdKey
        {
            get
            {
                return "YOUR_URBAN_AIRSHIP_PROD_KEY";
            }
        }
        public string UrbanAirshipProdSecret
        {
            get
            {
                return "YOUR_URBAN_AIRSHIP_PROD_SECRET";
            }
        }
        public string Theme
        {
            get
            {
                return "tan";
            }
        }
        public bool HideExplore { get { return false; } }
        public IDictionary<string, object> ThemeOverrides
        {
            get
            {
                // A new dictionary is built per read, so a caller's changes never leak into later
                // reads.
                var overrides = new Dictionary<string, object>();
                overrides["SplashTextColor"] = Xamarin.Forms.Color.Black;
                return overrides;
            }
        }
    }
}
