/*
 * Error type strings about API keys and locating a property manager.
 */
namespace Glad.Api.Models
{
	public static class PropertyManagerInfoErrorTypes
	{
		public const string InvalidApiKey = "invalid-api-key";
		public const string UnableToFindPropertyManager = "unable-to-find-propertymanager";
		public const string InvalidRootApiKey = "invalid-root-api-key";
	}
}
