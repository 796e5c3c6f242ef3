/*
 * Typed key/value cache contract. Each write comes as three overloads: no expiry argument, an
 * absolute DateTime, or a TimeSpan. Being IDisposable, it must be disposed by whoever owns it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MinuteApp.Services.Caching
{
    /// <summary>
    /// A key/value cache whose entries expire; failures come back as false or default results.
    /// </summary>
    public interface IAsyncCacheProvider : IDisposable
    {
        Task<bool> Exists(string key);

        Task<bool> AddAsync<T>(string key, T value);

        Task<bool> AddAsync<T>(string key, T value, DateTime expiresAt);

        Task<bool> AddAsync<T>(string key, T value, TimeSpan expiresIn);

        Task<T> GetAsync<T>(string key);

        Task<IDictionary<string, T>> GetAllAsync<T>(IEnumerable<string> keys);

        /// <summary>
        /// Takes no keys, unlike the overload above that looks up the given ones.
        /// </summary>
        Task<IEnumerable<T>> GetAllAsync<T>();

        Task<bool> SetAsync<T>(string key, T value);

        Task<bool> SetAsync<T>(string key, T value, DateTime expiresAt);

        Task<bool> SetAsync<T>(string key, T value, TimeSpan expiresIn);

        Task<bool> RemoveAsync(string key);

        Task<bool> RemoveAllAsync(IEnumerable<string> keys);

        Task<bool> FlushAllAsync();

        Task<bool> ClearAllAsync();
    }
}
