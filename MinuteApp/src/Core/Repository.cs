using Akavache;
using MinuteApp.Models;
using MinuteApp.Services.Caching;
using MinuteApp.Services.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace MinuteApp.Core
{
    /// <summary>
    /// What the view models read and write: the API's data through IDataService, where a failed
    /// list request gives an empty list, and the library of downloaded films in the cache.
    /// </summary>
    public class Repository
    {
        private readonly IDataService _dataService;

        public Repository(IDataService dataService)
        {
            _dataService = dataService;
        }

        public async Task<IList<Group>> GetAllGroups()
            => await _dataService.GetAllGroups() ?? new List<Group>();

        public async Task<IList<Genre>> GetGenres()
            => await _dataService.GetGenres() ?? new List<Genre>();

        public async Task<Movie> GetMoviesById(Guid id)
            => await _dataService.GetMovieById(id);

        public async Task<IList<Movie>> GetMoviesByNameOrKeywords(string filter)
            => await _dataService.GetMoviesByNameOrKeywords(filter) ?? new List<Movie>();

        public async Task<IList<Movie>> GetMoviesByGenre(string genre)
            => await _dataService.GetMoviesByGenre(genre) ?? new List<Movie>();

        /// <summary>
        /// The runtime bounds are in minutes.
        /// </summary>
        public async Task<IList<Movie>> GetMoviesByRuntime(int minRuntime, int maxRuntime, int skip, int take)
            => await _dataService.GetMoviesByRuntime(TimeSpan.FromMinutes(minRuntime), TimeSpan.FromMinutes(maxRuntime), skip, take) ?? new List<Movie>();

        public async Task<Movie> GetRandomMoviePortrait()
            => await _dataService.GetRandomMoviePortrait();

        public async Task<Author> GetAuthor(Guid authorId)
            => await _dataService.GetAuthorById(authorId);

        public async Task<User> GetProfile(Guid userId)
            => await _dataService.GetProfile(userId);

        /// <summary>
        /// Updates the signed-in user's profile.
        /// </summary>
        public async Task<bool> UpdateProfile(User user)
            => await _dataService.UpdateProfile(ClaimsHelper.GetUserId(), user);

        /// <summary>
        /// The downloaded films, as stored; empty when the cache cannot be read.
        /// </summary>
        public async Task<IList<Movie>> GetLibraryMovies()
        {
            try
            {
                return (await BlobCache.LocalMachine.GetAllObjects<Movie>()).ToList();
            }
            catch (Exception e)
            {
                App.Current.ResolveLogger()?.Error(e, "GetLibraryMovies");
                return new List<Movie>();
            }
        }

        public async Task<bool> AddOrUpdateLibraryMovies(Movie movie)
            => await CacheManager.UpsertMovie(movie);

        public async Task<bool> RemoveLibraryMovies(Movie movie)
            => await CacheManager.RemoveMovie(movie.Id);
    }
}
