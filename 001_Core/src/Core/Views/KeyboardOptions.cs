/*
 * Platform-neutral keyboard options that list capitalization modes and return-key styles.
 */
using Xamarin.Forms;

namespace Core.Views
{
	public enum AutoCapitalizationType
	{
		None,
		Words,
		Sentences,
		AllCharacters
	}

	public enum ReturnKeyType
	{
		Default,
		Go,
		Google,
		Join,
		Next,
		Route,
		Search,
		Send,
		Yahoo,
		Done,
		EmergencyCall,
		Continue
	}
}
