/*
 * Async key-value cache contract with single and batch reads, writes and removals. GetAsync takes
 * a fallback value from the caller, and each single write reports success as a boolean.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Core.Services
{
	public interface ICacheService
	{
		Task<bool> RemoveAsync(string key);
		Task RemoveAllAsync(IEnumerable<string> keys);

		Task<T> GetAsync<T>(string key, T defaultValue);
		Task<bool> AddAsync<T>(string key, T value);
		Task<bool> SetAsync<T>(string key, T value);
		Task<bool> ReplaceAsync<T>(string key, T value);

		Task FlushAllAsync();

		Task<IDictionary<string, T>> GetAllAsync<T>(IEnumerable<string> keys);
		Task SetAllAsync<T>(IDictionary<string, T> values);
	}
}
