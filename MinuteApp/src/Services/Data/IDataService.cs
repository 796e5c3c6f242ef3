/*
 * Data calls the app makes against its web API, returning model objects or lists. Posting a review
 * returns the HttpResponseMessage so the caller can check its status, while a profile update
 * reports only success or failure as a bool.
 */
using MinuteApp.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace MinuteApp.Services.Data
{
    /// <summary>
    /// The web API's films, groups, genres, reviews, authors, questions and user profiles.
    /// </summary>
    public interface IDataService
    {
        Task<IList<Movie>> GetMovies();

        Task<IList<Movie>> GetMoviesByNameOrKeywords(string filter);

        Task<Movie> GetMovieById(Guid id);

        /// <summary>
        /// The bounds are TimeSpans here, and Repository converts its minute counts with
        /// TimeSpan.FromMinutes. skip and take page through the results.
        /// </summary>
        Task<IList<Movie>> GetMoviesByRuntime(TimeSpan minRuntime, TimeSpan maxRuntime, int skip, int take);

        Task<IList<Group>> GetAllGroups();

        Task<IList<Movie>> GetMoviesFromGroup(Guid groupId, int skip, int take);

        Task<IList<Movie>> GetMoviesByGenre(string genre);

        Task<Movie> GetRandomMoviePortrait();

        Task<IList<Genre>> GetGenres();

        Task<IList<Review>> GetReviewsByEpisode(Guid episodeId);

        Task<HttpResponseMessage> PostReviewForEpisode(Guid episodeId, Review review);

        Task<IList<Author>> GetAuthors();

        Task<Author> GetAuthorById(Guid authorId);

        Task<IList<Question>> GetQuestions();

        Task<User> GetProfile(Guid userId);

        Task<bool> UpdateProfile(Guid userId, User user);
    }
}
