/*
 * Supplies per-build settings: the API address and key, push and Branch keys, a theme name with
 * override values, and whether Explore is hidden.
 */
using System.Collections.Generic;
using Glad.Api.Models;

namespace Core
{
	public interface IConfig
	{
		string AppIconName { get; }
		string BaseApiUrl { get; }
		string ApiKey { get; }
		string UrbanAirshipDevKey { get; }
		string UrbanAirshipDevSecret { get; }
		string UrbanAirshipProdKey { get; }
		string UrbanAirshipProdSecret { get; }
		string Theme { get; }
		string BranchKey { get; }
		bool HideExplore { get; }
		IDictionary<string, object> ThemeOverrides { get; }
	}
}
