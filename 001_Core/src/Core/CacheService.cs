using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Akavache;
using Core.Services;

namespace Core
{
    public class CacheService : ICacheService
    {
        IBlobCache cache;

        public CacheService()
        {
            // Set before the first use of BlobCache.LocalMachine, since Akavache uses the
            // application name to place its on-disk store.
            BlobCache.ApplicationName = "Glad";
            cache = BlobCache.LocalMachine;
        }

        public async Task<bool> RemoveAsync(string key)
        {
            await cache.Invalidate(key);

            return true;
        }

        public async Task<T> GetAsync<T>(string key, T defaultValue)
        {
            // A missing key fetches the default and Akavache stores it, so later reads return that
            // default even if a different fallback is passed.
            var value = await cache.GetOrFetchObject(key, async () => await Task.Run(() => defaultValue)).FirstOrDefaultAsync();
            return value;
        }

        public async Task<bool> AddAsync<T>(string key, T value)
        {
            // Overwrites any existing value, exactly like SetAsync.
            await cache.InsertObject(key, value);
            return true;
        }

        public async Task<bool> SetAsync<T>(string key, T value)
        {
            await cache.InsertObject(key, value);
            return true;
        }
    }
}
