/*
 * Two single-method contracts for objects that release resources or subscriptions.
 */
namespace Core.Interfaces
{
	public interface ICleanup
	{
		void Cleanup();
	}

	public interface IUnsubscribe
	{
		void Unsubscribe();
	}
}
