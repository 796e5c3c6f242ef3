/*
 * Maps each data request onto a relative REST route and hands it to the shared HttpClientWrapper,
 * which sends it and, for reads, returns the reply as the requested model type. Every method is a
 * single call that keeps no state beyond the wrapper, so the methods may be called in any order.
 * Route parameters are written into the path. Guids and numbers go in as they are, free text is
 * escaped, and TimeSpans use their default text form.
 */
using MinuteApp.Core;
using MinuteApp.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MinuteApp.Services.Data
{
    public class ApiDataService : IDataService
    {
        /// <summary>
        /// Set once in the constructor and used by every method. It is the only way this class
        /// reaches the server.
        /// </summary>
        private readonly HttpClientWrapper _clientWrapper;

        public ApiDataService(HttpClientWrapper clientWrapper)
        {
            _clientWrapper = clientWrapper;
        }
        #region MovieSeries
        public async Task<IList<Movie>> GetMovies()
            => await _clientWrapper.Get<IList<Movie>>($"MovieSeries/");

        /// <summary>
        /// The filter is escaped into one path segment, so a value containing '/', '?' or '#'
        /// stays one search term.
        /// </summary>
        public async Task<IList<Movie>> GetMoviesByNameOrKeywords(string filter)
            => await _clientWrapper.Get<IList<Movie>>($"MovieSeries/search/{Uri.EscapeDataString(filter)}");

        /// <summary>
        /// A Guid is interpolated in its default hyphenated 36-character form, so no escaping is
        /// needed.
        /// </summary>
        public async Task<Movie> GetMovieById(Guid id)
            => await _clientWrapper.Get<Movie>($"MovieSeries/{id}");

        /// <summary>
        /// Both TimeSpans use their default invariant text form, and the colons are not escaped.
        /// For example, 6 to 10 minutes with skip 0 and take 20 gives
        /// MovieSeries/Runtime/00:06:00/00:10:00/0/20.
        /// </summary>
        public async Task<IList<Movie>> GetMoviesByRuntime(TimeSpan minRuntime, TimeSpan maxRuntime, int skip, int take)
            => await _clientWrapper.Get<IList<Movie>>($"MovieSeries/Runtime/{minRuntime}/{maxRuntime}/{skip}/{take}");

        public async Task<IList<Group>> GetAllGroups() =>
           await _clientWrapper.Get<IList<Group>>($"Group/");

        public async Task<IList<Movie>> GetMoviesFromGroup(Guid groupId, int skip, int take)
            => await _clientWrapper.Get<IList<Movie>>($"Group/{groupId}/movies/{skip}/{take}");

        /// <summary>
        /// The trailing slash is part of the route; the genre name is escaped into one path
        /// segment, as in the search call.
        /// </summary>
        public async Task<IList<Movie>> GetMoviesByGenre(string genre)
            => await _clientWrapper.Get<IList<Movie>>($"MovieSeries/Genre/{Uri.EscapeDataString(genre)}/");

        public async Task<Movie> GetRandomMoviePortrait()
            => await _clientWrapper.Get<Movie>("MovieSeries/RandomPosters/");

        public async Task<IList<Genre>> GetGenres()
            => await _clientWrapper.Get<IList<Genre>>("Genre/");

        #endregion

        #region MovieDetailReview
        public async Task<IList<Review>> GetReviewsByEpisode(Guid episodeId) =>
          await _clientWrapper.Get<IList<Review>>($"Episode/{episodeId}/GetReview");
        /// <summary>
        /// Unlike the other calls, this returns the raw response, so the caller has to check the
        /// status code itself.
        /// </summary>
        public async Task<HttpResponseMessage> PostReviewForEpisode(Guid episodeId, Review review) =>
  await _clientWrapper.Post<Review>($"Episode/{episodeId}/Review", review);
        #endregion

        #region Authors
        public async Task<IList<Author>> GetAuthors() =>
          await _clientWrapper.Get<IList<Author>>($"Author/");
        public async Task<Author> GetAuthorById(Guid authorId) =>
          await _clientWrapper.Get<Author>($"Author/{authorId}");
        #endregion Authors

        #region Questions
        public async Task<IList<Question>> GetQuestions() =>
          await _clientWrapper.Get<IList<Question>>($"Questionnaire/");
        #endregion Questions

        #region ProfileUpdate
        public async Task<User> GetProfile(Guid userId)
          => await _clientWrapper.Get<User>($"User/{userId}");

        /// <summary>
        /// Reduces the PUT reply to one flag. Any 2xx status gives true and any other status gives
        /// false; the response body is never read.
        /// </summary>
        public async Task<bool> UpdateProfile(Guid userId, User user)
        {
            var response = await _clientWrapper.Put($"User/profile/{userId}/", user);
            return response.IsSuccessStatusCode;
        }
        #endregion
    }
}
