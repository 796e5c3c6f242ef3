// Stand-in for the Akavache package's IBlobCache and its object methods: only the members MinuteApp calls.
using System;
using System.Collections.Generic;
using System.Reactive;

namespace Akavache
{
    public interface IBlobCache
    {
        /// <summary>
        /// Stores the value as JSON under the key, with its type; a null expiration never expires.
        /// </summary>
        IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null);

        /// <summary>
        /// Yields the stored value, or a KeyNotFoundException when the key is missing or expired.
        /// </summary>
        IObservable<T> GetObject<T>(string key);

        /// <summary>
        /// Yields the unexpired values that were stored as T.
        /// </summary>
        IObservable<IEnumerable<T>> GetAllObjects<T>();

        IObservable<IEnumerable<string>> GetAllKeys();

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();

        IObservable<Unit> Flush();
    }

    public static class RelativeTimeMixin
    {
        /// <summary>
        /// Stores the value so that it expires the given time from now.
        /// </summary>
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, TimeSpan expiration)
        {
            return blobCache.InsertObject(key, value, DateTimeOffset.Now + expiration);
        }
    }
}
