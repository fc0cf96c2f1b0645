/*
 * A single lowercase value naming a computation kind: distance.
 */
namespace Glad.Api.Models
{
	public enum ComputeType
	{
		distance
	}	
}
