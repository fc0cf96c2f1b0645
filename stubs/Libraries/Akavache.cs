// Stand-in for Akavache (the object cache BlobCache.LocalMachine and its object extension methods).
// Objects are kept as Json.NET text, in memory and in one file per key under
// LocalApplicationData/<BlobCache.ApplicationName>. Every call does its work at once and returns an
// IObservable that replays the outcome, so callers may await it or ignore it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
    public interface IBlobCache
    {
        IObservable<Unit> Insert(string key, string value);

        /// <summary>
        /// Fails with KeyNotFoundException when the key is missing.
        /// </summary>
        IObservable<string> Get(string key);

        /// <summary>
        /// Null when the key is missing.
        /// </summary>
        IObservable<DateTimeOffset?> GetCreatedAt(string key);

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();
    }

    public static class BlobCache
    {
        static readonly object gate = new object();
        static IBlobCache localMachine;

        public static string ApplicationName { get; set; }

        /// <summary>
        /// Created for the ApplicationName current at the first use.
        /// </summary>
        public static IBlobCache LocalMachine
        {
            get
            {
                lock (gate)
                {
                    return localMachine ?? (localMachine = new FileBlobCache(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), ApplicationName)));
                }
            }
        }
    }

    public static class BlobCacheExtensions
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };

        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value)
        {
            return blobCache.Insert(key, JsonConvert.SerializeObject(value, settings));
        }

        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(key).Select(text => JsonConvert.DeserializeObject<T>(text, settings));
        }

        /// <summary>
        /// A missing key is fetched and stored; the fetch runs when the result is subscribed to.
        /// </summary>
        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc)
        {
            return blobCache.GetObject<T>(key).Catch<T, KeyNotFoundException>(missing =>
                Observable.FromAsync(fetchFunc).SelectMany(value => blobCache.InsertObject(key, value).Select(unit => value)));
        }

        public static IObservable<T> GetOrCreateObject<T>(this IBlobCache blobCache, string key, Func<T> fetchFunc)
        {
            return blobCache.GetOrFetchObject(key, () => Task.FromResult(fetchFunc()));
        }

        /// <summary>
        /// Emits the cached value first, if there is one, then the fetched one, which is stored unless
        /// cacheValidationPredicate refuses it. The fetch runs when there is no cached value or
        /// fetchPredicate(createdAt) is true. It runs once, at the first subscription; later subscribers
        /// get the values replayed.
        /// </summary>
        public static IObservable<T> GetAndFetchLatest<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, Func<DateTimeOffset, bool> fetchPredicate = null, Func<T, bool> cacheValidationPredicate = null)
        {
            var cached = Observable.Defer(() => blobCache.GetObject<T>(key))
                .Catch<T, KeyNotFoundException>(missing => Observable.Empty<T>());

            var fetched = Observable.Defer(() => blobCache.GetCreatedAt(key))
                .Where(createdAt => createdAt == null || fetchPredicate == null || fetchPredicate(createdAt.Value))
                .SelectMany(createdAt => Observable.FromAsync(fetchFunc))
                .SelectMany(value => cacheValidationPredicate != null && !cacheValidationPredicate(value)
                    ? Observable.Return(value)
                    : blobCache.InsertObject(key, value).Select(unit => value));

            return cached.Concat(fetched).Replay().AutoConnect();
        }
    }

    sealed class FileBlobCache : IBlobCache
    {
        // Cache files carry their own extension, so other files in the application folder (such as
        // the secure store) are never read or removed as entries.
        const string FileExtension = ".cache";

        readonly object gate = new object();
        readonly Dictionary<string, CacheEntry> entries = new Dictionary<string, CacheEntry>();
        readonly string folder;

        public FileBlobCache(string folder)
        {
            this.folder = folder;
        }

        public IObservable<Unit> Insert(string key, string value)
        {
            return Run(() =>
            {
                var entry = new CacheEntry { CreatedAt = DateTimeOffset.Now, Value = value };
                Directory.CreateDirectory(folder);
                File.WriteAllText(GetFilePath(key), JsonConvert.SerializeObject(entry));
                entries[key] = entry;
                return Unit.Default;
            });
        }

        public IObservable<string> Get(string key)
        {
            return Run(() =>
            {
                var entry = Find(key);
                if (entry == null)
                    throw new KeyNotFoundException($"The key '{key}' is not in the cache.");

                return entry.Value;
            });
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            return Run(() =>
            {
                var entry = Find(key);
                return entry == null ? (DateTimeOffset?)null : entry.CreatedAt;
            });
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Run(() =>
            {
                Remove(key);
                return Unit.Default;
            });
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Run(() =>
            {
                entries.Clear();
                if (Directory.Exists(folder))
                {
                    foreach (var file in Directory.GetFiles(folder, "*" + FileExtension))
                        File.Delete(file);
                }
                return Unit.Default;
            });
        }

        IObservable<T> Run<T>(Func<T> work)
        {
            try
            {
                lock (gate)
                {
                    return Observable.Return(work());
                }
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }
        }

        /// <summary>
        /// The entry from memory, else from its file. Called under the lock.
        /// </summary>
        CacheEntry Find(string key)
        {
            CacheEntry entry;
            if (!entries.TryGetValue(key, out entry))
            {
                var path = GetFilePath(key);
                if (!File.Exists(path))
                    return null;

                entry = JsonConvert.DeserializeObject<CacheEntry>(File.ReadAllText(path));
                entries[key] = entry;
            }

            return entry;
        }

        void Remove(string key)
        {
            entries.Remove(key);
            var path = GetFilePath(key);
            if (File.Exists(path))
                File.Delete(path);
        }

        /// <summary>
        /// Keys hold '|' and '/' ("&lt;apikey&gt;|views/guest/home"): escaping leaves only letters, digits,
        /// "-._~" and "%XX" in the file name.
        /// </summary>
        string GetFilePath(string key)
        {
            return Path.Combine(folder, Uri.EscapeDataString(key) + FileExtension);
        }

        sealed class CacheEntry
        {
            public DateTimeOffset CreatedAt { get; set; }
            public string Value { get; set; }
        }
    }
}
