// Stand-in for Akavache's on-disk cache: one JSON file per key (key, type name, expiry, value) and an index in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Akavache
{
    internal sealed class DiskBlobCache : IBlobCache
    {
        private readonly object _gate = new object();
        private Dictionary<string, Entry> _entries;

        public DiskBlobCache(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }

        public IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return Run(() =>
            {
                var entry = new Entry
                {
                    Key = key,
                    TypeName = typeof(T).FullName,
                    ExpiresAt = absoluteExpiration,
                    Value = JsonConvert.SerializeObject(value)
                };

                lock (_gate)
                {
                    var entries = Entries();
                    Directory.CreateDirectory(Folder);
                    File.WriteAllText(FileOf(key), JsonConvert.SerializeObject(entry));
                    entries[key] = entry;
                }

                return Unit.Default;
            });
        }

        public IObservable<T> GetObject<T>(string key)
        {
            return Run(() =>
            {
                Entry entry;

                lock (_gate)
                {
                    if (!LiveEntries().TryGetValue(key, out entry))
                        throw new KeyNotFoundException($"The given key '{key}' was not present in the cache.");
                }

                return JsonConvert.DeserializeObject<T>(entry.Value);
            });
        }

        public IObservable<IEnumerable<T>> GetAllObjects<T>()
        {
            return Run(() =>
            {
                var typeName = typeof(T).FullName;
                List<Entry> entries;

                lock (_gate)
                {
                    entries = LiveEntries().Values.Where(e => e.TypeName == typeName).ToList();
                }

                return entries.Select(e => JsonConvert.DeserializeObject<T>(e.Value)).ToList();
            });
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            return Run(() =>
            {
                lock (_gate)
                {
                    return LiveEntries().Keys.ToList();
                }
            });
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Run(() =>
            {
                lock (_gate)
                {
                    Remove(key);
                }

                return Unit.Default;
            });
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Run(() =>
            {
                lock (_gate)
                {
                    foreach (var key in Entries().Keys.ToList())
                        Remove(key);
                }

                return Unit.Default;
            });
        }

        /// <summary>
        /// Each insert is written to disk before it completes, so nothing is left to write here.
        /// </summary>
        public IObservable<Unit> Flush()
        {
            return Observable.Return(Unit.Default);
        }

        /// <summary>
        /// Runs the work at once; its failure is delivered as the observable's error.
        /// </summary>
        private static IObservable<TResult> Run<TResult>(Func<TResult> work)
        {
            // The work runs here on the calling thread, before the observable is returned or
            // subscribed to. Akavache instead runs its cache work asynchronously on a scheduler.
            try
            {
                return Observable.Return(work());
            }
            catch (Exception e)
            {
                return Observable.Throw<TResult>(e);
            }
        }

        /// <summary>
        /// The index, read from the folder's files on first use. Call under the lock.
        /// </summary>
        private Dictionary<string, Entry> Entries()
        {
            if (_entries == null)
            {
                var entries = new Dictionary<string, Entry>();

                if (Directory.Exists(Folder))
                {
                    foreach (var file in Directory.GetFiles(Folder, "*.json"))
                    {
                        var entry = JsonConvert.DeserializeObject<Entry>(File.ReadAllText(file));
                        entries[entry.Key] = entry;
                    }
                }

                _entries = entries;
            }

            return _entries;
        }

        /// <summary>
        /// The index after removing the entries that have expired. Call under the lock.
        /// </summary>
        private Dictionary<string, Entry> LiveEntries()
        {
            var now = DateTimeOffset.Now;

            foreach (var entry in Entries().Values.Where(e => e.ExpiresAt <= now).ToList())
                Remove(entry.Key);

            return _entries;
        }

        private void Remove(string key)
        {
            Entries().Remove(key);

            var file = FileOf(key);
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>
        /// Keys are any strings (such as "{id}/CurrentTime"), so the file is named by the key's SHA-256.
        /// </summary>
        private string FileOf(string key)
        {
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                return Path.Combine(Folder, string.Concat(hash.Select(b => b.ToString("x2"))) + ".json");
            }
        }

        private sealed class Entry
        {
            public string Key { get; set; }

            public string TypeName { get; set; }

            public DateTimeOffset? ExpiresAt { get; set; }

            /// <summary>
            /// The value as JSON.
            /// </summary>
            public string Value { get; set; }
        }
    }
}
