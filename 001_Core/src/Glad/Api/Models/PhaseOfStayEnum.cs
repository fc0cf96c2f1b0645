/*
 * Stages of a guest's stay in order, with NotKnown as zero.
 */
namespace Glad.Api.Models
{
	public enum PhaseOfStayEnum
	{
		NotKnown = 0,
		BeforeArrival = 1,
		Arrival = 2,
		DuringStay = 3,
		Departure = 4,
		AfterStay = 5
	}
}
