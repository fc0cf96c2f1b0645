// Stand-in for the phone's secure store (Android KeyStore / iOS Keychain): items kept as Json.NET
// text in one file, LocalApplicationData/Glad/securestore.json, keyed by service id and key.
using System;
using System.Collections.Generic;
using System.IO;
using Core.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Headless
{
    public class SecureStore : ISecureStore
    {
        static readonly object fileLock = new object();

        public static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Glad", "securestore.json"); }
        }

        public T Get<T>(string key, string serviceId)
        {
            lock (fileLock)
            {
                JToken item;
                if (!Read().TryGetValue(serviceId + "/" + key, out item))
                    return default(T);
                return item.ToObject<T>();
            }
        }

        public void Save<T>(string key, T account, string serviceId)
        {
            lock (fileLock)
            {
                var items = Read();
                items[serviceId + "/" + key] = account == null ? JValue.CreateNull() : JToken.FromObject(account);
                Write(items);
            }
        }

        public void Delete(string key, string serviceId)
        {
            lock (fileLock)
            {
                var items = Read();
                if (items.Remove(serviceId + "/" + key))
                    Write(items);
            }
        }

        static Dictionary<string, JToken> Read()
        {
            if (!File.Exists(FilePath))
                return new Dictionary<string, JToken>();
            return JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, JToken>();
        }

        static void Write(Dictionary<string, JToken> items)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            // The items are written as readable indented JSON, whereas the iOS Keychain keeps its
            // items encrypted by the system.
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(items, Formatting.Indented));
        }
    }
}
