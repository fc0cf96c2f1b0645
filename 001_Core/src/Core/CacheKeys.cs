/*
 * Holds the cache key string constants shared by the cache callers.
 */
namespace Core
{
    public class CacheKeys
    {
        public const string MyStay = "mystay";
    }
}
