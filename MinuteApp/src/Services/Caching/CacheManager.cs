/*
 * Stores and removes Movie objects in the Akavache local-machine cache, keyed by the string form
 * of each movie's Id. It logs failures and returns false, and it can flush pending writes.
 */
using Akavache;
using MinuteApp.Models;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Prism.Navigation;

namespace MinuteApp.Services.Caching
{
    public static class CacheManager
    {
        public static async Task<bool> UpsertMovie(Movie movie)
        {
            try
            {
                // Because the key comes from the Id, saving a movie whose Id is already stored
                // replaces the earlier entry. No expiration is passed.
                await BlobCache.LocalMachine.InsertObject(movie.Id.ToString(), movie);
                return true;
            }
            catch (Exception e)
            {
                App.Current.ResolveLogger()?.Error(e, "UpsertMovie");
                return false;
            }
        }
        
        public static async Task<bool> RemoveMovie(Guid movieId)
        {
            try
            {
                // The key must be formatted the same way as in UpsertMovie, or the cached entry
                // will not be matched.
                await BlobCache.LocalMachine.Invalidate(movieId.ToString());

                return true;
            }
            catch (Exception e)
            {
				App.Current.ResolveLogger()?.Error(e, "RemoveMovie");
				return false;
            }
        }
    
        /// <summary>
        /// Errors from Flush are not caught here and reach the caller.
        /// </summary>
        public static async Task Flush()
        {
            // Awaited, so the caller can wait until pending writes reach disk.
            await BlobCache.LocalMachine.Flush();
        }
    }
}
