/*
 * Kinds of app extension, with None as the default zero value.
 */
namespace Glad.Api.Models
{
	public enum ExtensionType
	{
		None,
		Watch,
		Today
	}	
}
