/*
 * Generic keyed storage scoped by a service id, with read, save and delete.
 */
namespace Core.Services
{
	public interface ISecureStore
	{
		T Get<T>(string key, string serviceId);
		void Save<T>(string key, T account, string serviceId);
		void Delete(string key, string serviceId);
	}
}
