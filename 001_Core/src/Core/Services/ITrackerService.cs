/*
 * Records screen views, optionally with string key-value arguments attached.
 */
using System.Collections.Generic;

namespace Core.Services
{
	public interface ITrackerService
	{
		void TrackScreen(string screen);
		void TrackScreen(string screen, Dictionary<string, string> args);
	}
}
