/*
 * Stores and reads objects by string key in Akavache's per-machine blob cache, wrapping each of
 * its observable calls in a Task. Add, Set and SetAll all write unconditionally, so a later write
 * to a key overwrites the earlier one. Replace writes only after a read proves the key exists. The
 * multi-key methods await one key at a time.
 */
using System;
using System.Collections.Generic;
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
            // The application name is set before LocalMachine is read, so the store it returns is
            // tied to that name.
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
            // On a miss, GetOrFetchObject runs the fetch and caches its result, so the default is
            // also saved. For example, GetAsync("mystay", 0) on an empty cache returns 0 and
            // stores 0.
            return await cache.GetOrFetchObject(key, async () => await Task.Run(() => defaultValue)).FirstOrDefaultAsync();
        }

        public async Task<bool> AddAsync<T>(string key, T value)
        {
            // This behaves the same as SetAsync: it inserts whether or not the key already exists.
            await cache.InsertObject(key, value);
            return true;
        }

        public async Task<bool> SetAsync<T>(string key, T value)
        {
            await cache.InsertObject(key, value);
            return true;
        }

        public async Task RemoveAllAsync(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                await cache.Invalidate(key);
            }
        }

        /// <summary>
        /// Only a key already in the cache is written; a missing key returns false.
        /// </summary>
        public async Task<bool> ReplaceAsync<T>(string key, T value)
        {
            try
            {
                // The read serves only as an existence check; a missing key throws
                // KeyNotFoundException.
                await cache.GetObject<T>(key);
            }
            catch (KeyNotFoundException)
            {
                return false;
            }

            await cache.InsertObject(key, value);
            return true;
        }

        public async Task FlushAllAsync()
        {
            await cache.InvalidateAll();
        }

        /// <summary>
        /// Keys that are not in the cache are left out of the result.
        /// </summary>
        public async Task<IDictionary<string, T>> GetAllAsync<T>(IEnumerable<string> keys)
        {
            var values = new Dictionary<string, T>();

            foreach (var key in keys)
            {
                try
                {
                    // If a key appears twice in the input, its single entry in the result is
                    // simply overwritten.
                    values[key] = await cache.GetObject<T>(key);
                }
                catch (KeyNotFoundException)
                {
                }
            }

            return values;
        }

        public async Task SetAllAsync<T>(IDictionary<string, T> values)
        {
            // Entries are written in order; if one insert throws, the entries already written stay
            // in the cache.
            foreach (var value in values)
            {
                await cache.InsertObject(value.Key, value.Value);
            }
        }
    }
}
