/*
 * Lists the app's lifecycle states as an enum backed by long.
 */
namespace Core
{
	public enum ApplicationState : long
	{
		Active,
		Inactive,
		Background
	}
}
