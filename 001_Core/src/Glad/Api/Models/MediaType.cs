/*
 * Media kinds stored as short values; starting at 1 leaves the default zero unnamed.
 */
namespace Glad.Api.Models
{
	public enum MediaType : short
	{
		Photo = 1,
		Video = 2
	}
}
