using Glad.Api.Models;

namespace Core.ViewModels
{
	/// <summary>
	/// Gives the weather view typed access to its descriptor.
	/// </summary>
	public class WeatherViewModel : ViewModel<WeatherViewDescriptor>
	{
		public WeatherViewModel ()
		{
		}
	}
}
