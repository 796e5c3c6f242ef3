/*
 * Wraps the Akavache local-machine blob cache behind async methods that log exceptions and report
 * failure through a bool, a default value or an empty list instead of throwing. AddAsync never
 * replaces an existing key, while SetAsync always overwrites. Overloads without an expiry use a
 * one-day default, and DateTime overloads turn an absolute time into a span from the local clock.
 * All instances share the same process-wide cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Prism.Navigation;

namespace MinuteApp.Services.Caching
{
	public class AsyncCacheProvider : IAsyncCacheProvider
    {
		private readonly IBlobCache _cache = BlobCache.LocalMachine;
		private readonly TimeSpan defaultExpiration = new TimeSpan(1, 0, 0, 0); //default 24 hours time expiration for used data

        public void Dispose()
        {
			//no-op;
        }

        public async Task<bool> Exists(string key)
        {
            // Loads every key in the cache and searches them, so the cost grows with the cache
            // size.
            return (await _cache.GetAllKeys()).Contains(key);
        }

        public async Task<bool> AddAsync<T>(string key, T value)
        {
            return await AddAsync(key, value, defaultExpiration);
        }

        /// <summary>
        /// The expiry is relative to DateTime.Now; for example, a time two hours ahead yields about
        /// a two-hour span, and a past time yields a negative span.
        /// </summary>
        public async Task<bool> AddAsync<T>(string key, T value, DateTime expiresAt)
        {
            return await AddAsync(key, value, expiresAt - DateTime.Now);
        }

        public async Task<bool> AddAsync<T>(string key, T value, TimeSpan expiresIn)
        {
            try
            {
                // An existing key makes the add fail without touching the stored value; use
                // SetAsync to overwrite.
                if (await Exists(key))
                    return false;

                await _cache.InsertObject(key, value, expiresIn);
                return true;
            }
            catch (Exception e)
            {
                App.Current.ResolveLogger()?.Error(e, $"{nameof(AddAsync)}<{typeof(T)}>");
                return false;
            }
        }

        public async Task<T> GetAsync<T>(string key)
        {
            try
            {
				return await _cache.GetObject<T>(key);
            }
            catch (Exception e)
            {
				App.Current.ResolveLogger()?.Error(e, $"{nameof(GetAsync)}<{typeof(T)}>");
            }

            // On failure this returns default(T), which is null for reference types or 0 for an
            // int, so callers cannot tell a failed read from a stored default.
            return default;
        }

        /// <summary>
        /// A key that appears twice in the input produces a single entry, because the indexer
        /// overwrites rather than throws.
        /// </summary>
        public async Task<IDictionary<string, T>> GetAllAsync<T>(IEnumerable<string> keys)
        {
            var result = new Dictionary<string, T>();

            foreach (var key in keys)
            {
                result[key] = await GetAsync<T>(key); //might return null/default instance, don't filter out so list of keys and list of values remain sync
            }

            return result;
        }

        /// <summary>
        /// Returns every stored object of type T, or an empty list if the read fails.
        /// </summary>
        public async Task<IEnumerable<T>> GetAllAsync<T>()
        {
            try
            {
                return await _cache.GetAllObjects<T>();
            }
            catch (Exception e)
            {
                App.Current.ResolveLogger()?.Error(e, $"{nameof(GetAllAsync)}<{typeof(T)}>");
                return new List<T>();
            }
        }

        public async Task<bool> SetAsync<T>(string key, T value)
        {
            return await SetAsync(key, value, defaultExpiration);
        }

        public async Task<bool> SetAsync<T>(string key, T value, DateTime expiresAt)
        {
            return await SetAsync(key, value, expiresAt - DateTime.Now);
        }

        public async Task<bool> SetAsync<T>(string key, T value, TimeSpan expiresIn)
        {
            try
            {
                await _cache.InsertObject(key, value, expiresIn);
                return true;
            }
            catch (Exception e)
            {
				App.Current.ResolveLogger()?.Error(e, $"{nameof(SetAsync)}<{typeof(T)}>");
            }

            return false;
        }

        public async Task<bool> RemoveAsync(string key)
        {
            try
            {
                await _cache.Invalidate(key);
                return true;
            }
            catch (Exception e)
            {
				App.Current.ResolveLogger()?.Error(e, $"{nameof(RemoveAsync)}({key})");
            }

            return false;
        }

        /// <summary>
        /// With no keys the result stays true.
        /// </summary>
        public async Task<bool> RemoveAllAsync(IEnumerable<string> keys)
        {
            var removed = true;
            foreach (var key in keys)
            {
                // Every key is tried; one failure makes the result false.
                removed &= await RemoveAsync(key);
            }

            return removed;
        }

        /// <summary>
        /// This method has no try/catch, so a flush error reaches the caller, unlike the other
        /// methods.
        /// </summary>
        public async Task<bool> FlushAllAsync()
        {
            await _cache.Flush();
            return true;
        }

        public async Task<bool> ClearAllAsync()
        {
            try
            {
                await _cache.InvalidateAll();
                return true;
            }
            catch (Exception e)
            {
				App.Current.ResolveLogger()?.Error(e, $"{nameof(ClearAllAsync)}()");
            }

            return false;
        }
    }
}
