/*
 * Returns the device's current culture for localized formatting and text.
 */
using System.Globalization;

namespace Core.Services
{
	public interface ILocalize
	{
		CultureInfo GetCurrentCultureInfo();
	}
}
