/*
 * Stands in for the HTTP-backed data service with a mix of canned and live answers. Search,
 * runtime browsing, genre browsing and the group list are built in memory from fixed Movie and
 * Group objects. Lookups by id, group paging, the random poster, the genre list, single authors
 * and profiles still go through the shared HttpClientWrapper, on the same routes the live service
 * uses. Each canned list is rebuilt on every call, so callers get new objects they can change
 * without affecting later calls. The canned movies set only a poster file name, a genre and a
 * runtime; every other Movie property keeps whatever default Movie gives it.
 */
using MinuteApp.Core;
using MinuteApp.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace MinuteApp.Services.Data
{
    /// <summary>
    /// Fulfils the same IDataService contract as the HTTP version, so either can be supplied
    /// wherever that interface is expected. What differs is where each answer comes from.
    /// </summary>
    public class MockDataService : IDataService
    {
        /// <summary>
        /// Needed only by the members that still reach the server. The canned members never touch
        /// it.
        /// </summary>
        private readonly HttpClientWrapper _clientWrapper;

        /// <summary>
        /// The wrapper has to be usable here too, because the live-backed members send through it.
        /// A null wrapper would only fail, with a NullReferenceException, when one of those members
        /// is called, not at construction.
        /// </summary>
        public MockDataService(HttpClientWrapper clientWrapper)
        {
            _clientWrapper = clientWrapper;
        }
        #region MovieSeries
        public Task<IList<Movie>> GetMovies()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Ignores the filter entirely and always returns the same two movies: a 6-minute drama and
        /// an 8-minute sci-fi entry. Any search text, including empty or null, therefore shows
        /// results. Nothing is awaited, so the returned task is already complete.
        /// </summary>
        public async Task<IList<Movie>> GetMoviesByNameOrKeywords(string filter)
        {
            // A new list is created on every call, so the caller may add or remove entries without
            // changing what later searches return.
            return new List<Movie>
            {
                new Movie
                {
                    // Posters are bare file names, not full URLs. The same three names, poster_2,
                    // poster_3 and poster_4, recur across the canned lists in this class.
                    PosterBlobUrl = $"poster_4.png",
                    Genre = "Drama",
                    Runtime = TimeSpan.FromMinutes(6)
                },
                new Movie {
                    PosterBlobUrl = $"poster_4.png",
                    Genre = "Sci-fi",
                    Runtime = TimeSpan.FromMinutes(8)
                }
            };
        }

        /// <summary>
        /// Goes to the server on the live route, so a movie opened here comes from server data, not
        /// from the canned lists. The canned Movie objects set no Id of their own.
        /// </summary>
        public async Task<Movie> GetMovieById(Guid id)
             => await _clientWrapper.Get<Movie>($"MovieSeries/{id}");

        /// <summary>
        /// Returns the same 23 fixed movies whatever runtime bounds are passed: minRuntime and
        /// maxRuntime are never read, and only skip and take shape the result. Skip drops that many
        /// entries from the front and Take keeps up to that many of the rest. For example, skip 20
        /// and take 10 yields only the last three entries, and skip 23 or more yields an empty
        /// list. A negative skip counts as 0, and a take of 0 or less yields nothing. Wrapping the
        /// query in a new List runs it at once, so the caller gets a filled list, not a lazy
        /// sequence.
        /// </summary>
        public Task<IList<Movie>> GetMoviesByRuntime(TimeSpan minRuntime, TimeSpan maxRuntime, int skip, int take)
            => Task.FromResult<IList<Movie>>(new List<Movie>(new List<Movie>
                {
                    new Movie
                    {
                        // Order matters because paging is positional. Entries 1 to 18 run 6, 8 and
                        // 9 minutes in repeating threes, and entries 19 and 20 run 66 and 128
                        // minutes. Only pages that reach positions 19 or 20 contain runtimes over
                        // 9 minutes; the last three entries return to 9, 6 and 8.
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Comedy",
                        Runtime = TimeSpan.FromMinutes(6)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Drama",
                        Runtime = TimeSpan.FromMinutes(8)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Comedy",
                        Runtime = TimeSpan.FromMinutes(9)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Drama",
                        Runtime = TimeSpan.FromMinutes(6)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Online series",
                        Runtime = TimeSpan.FromMinutes(8)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Comedy",
                        Runtime = TimeSpan.FromMinutes(9)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_3.png",
                        Genre = "Comedy",
                        Runtime = TimeSpan.FromMinutes(6)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_3.png",
                        Genre = "Comedy",
                        Runtime = TimeSpan.FromMinutes(8)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_3.png",
                        Genre = "Online series",
                        Runtime = TimeSpan.FromMinutes(9)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Comedy",
                        Runtime = TimeSpan.FromMinutes(6)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Drama",
                        Runtime = TimeSpan.FromMinutes(8)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Documentary",
                        Runtime = TimeSpan.FromMinutes(9)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_3.png",
                        Genre = "Comedy",
                        Runtime = TimeSpan.FromMinutes(6)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_3.png",
                        Genre = "Action",
                        Runtime = TimeSpan.FromMinutes(8)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_3.png",
                        Genre = "Sci-fi",
                        Runtime = TimeSpan.FromMinutes(9)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Drama",
                        Runtime = TimeSpan.FromMinutes(6)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Drama",
                        Runtime = TimeSpan.FromMinutes(8)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Horror",
                        Runtime = TimeSpan.FromMinutes(9)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Documentary",
                        Runtime = TimeSpan.FromMinutes(66)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Drama",
                        Runtime = TimeSpan.FromMinutes(128)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_3.png",
                        Genre = "Sci-fi",
                        Runtime = TimeSpan.FromMinutes(9)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_2.png",
                        Genre = "Documentary",
                        Runtime = TimeSpan.FromMinutes(6)
                    },
                    new Movie
                    {
                        PosterBlobUrl = $"poster_4.png",
                        Genre = "Drama",
                        Runtime = TimeSpan.FromMinutes(8)
                    }
                }.Skip(skip).Take(take)));

        /// <summary>
        /// Unlike GetAllGroups, this pages group movies from the server, not from the in-memory
        /// groups below. Skip and take are applied by the server, and these results come from a
        /// different source than the canned group lists.
        /// </summary>
        public async Task<IList<Movie>> GetMoviesFromGroup(Guid groupId, int skip, int take)
            => await _clientWrapper.Get<IList<Movie>>($"Group/{groupId}/movies/{skip}/{take}");

        /// <summary>
        /// Echoes the requested genre back. Eight movies are built on every call, and each gets its
        /// Genre set to the argument, so a null or empty genre yields eight entries with that same
        /// value. Runtimes repeat 6, 8 and 9 minutes. Three entries use poster_4, three use
        /// poster_2 and two use poster_3. Task.FromResult gives an already completed task, so
        /// awaiting it continues straight on without yielding.
        /// </summary>
        public async Task<IList<Movie>> GetMoviesByGenre(string genre)
            => await Task.FromResult<IList<Movie>>(new List<Movie>
            {
                new Movie
                {
                    // The argument is copied as it is, so every entry holds the same string the
                    // caller passed. Genre is the only field here that varies with input.
                    PosterBlobUrl = $"poster_4.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(6)
                },
                new Movie
                {
                    PosterBlobUrl = $"poster_4.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(8)
                },
                new Movie
                {
                    PosterBlobUrl = $"poster_4.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(9)
                },
                new Movie
                {
                    PosterBlobUrl = $"poster_2.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(6)
                },
                new Movie
                {
                    PosterBlobUrl = $"poster_2.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(8)
                },
                new Movie
                {
                    PosterBlobUrl = $"poster_2.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(9)
                },
                new Movie
                {
                    PosterBlobUrl = $"poster_3.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(6)
                },
                new Movie
                {
                    PosterBlobUrl = $"poster_3.png",
                    Genre = genre,
                    Runtime = TimeSpan.FromMinutes(8)
                }
            });

        /// <summary>
        /// Fetched from the server on the live route. The poster file names in the canned lists
        /// play no part in this result.
        /// </summary>
        public async Task<Movie> GetRandomMoviePortrait()
       => await _clientWrapper.Get<Movie>("MovieSeries/RandomPosters/");

        /// <summary>
        /// The genre list comes from the server, so its names can differ from the fixed genre
        /// strings in the canned movies, such as the lower-case drama used in every group below.
        /// </summary>
        public async Task<IList<Genre>> GetGenres()
            => await _clientWrapper.Get<IList<Genre>>("Genre/");
        #endregion

        #region MovieDetails
        public Task<IList<Review>> GetReviewsByEpisode(Guid episodeId)
        {
            throw new NotImplementedException();
        }

        public Task<HttpResponseMessage> PostReviewForEpisode(Guid episodeId, Review review)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Authors
        public Task<IList<Author>> GetAuthors()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Fetched from the server on the same route the live service uses.
        /// </summary>
        public async Task<Author> GetAuthorById(Guid authorId) =>
         await _clientWrapper.Get<Author>($"Author/{authorId}");
        #endregion Authors

        #region Questions
        public Task<IList<Question>> GetQuestions() => throw new NotImplementedException();
        #endregion Questions

        #region ProfileUpdate
        /// <summary>
        /// Profile reads go to the server on the live route User/{userId}. Nothing in this class
        /// holds user data.
        /// </summary>
        public async Task<User> GetProfile(Guid userId)
          => await _clientWrapper.Get<User>($"User/{userId}");

        public Task<bool> UpdateProfile(Guid userId, User user)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Builds four fixed groups on every call, holding 13, 9, 16 and 13 movies in that order.
        /// Every one of those movies is an 8-minute entry with genre drama in lower case, while the
        /// other canned lists spell it Drama, so a case-sensitive genre comparison treats them as
        /// different. Because the list is rebuilt each time, two calls return equal data but
        /// distinct objects, and a reference comparison between them fails.
        /// </summary>
        public async Task<IList<Group>> GetAllGroups()
            => await Task.FromResult<IList<Group>>(new List<Group>
            {
                new Group
                {
                    // Group Ids are fixed literals, so a group keeps the same Id across calls and
                    // can be matched by Id even though the objects are new each time.
                    Id = Guid.Parse("888b5d4f-d1d2-48a1-af8e-974d8d76ffd1"),
                    Title = "New Spanish Director",
                    Movies = new List<Movie>
                    {
                        new Movie
                        {
                            // Several movies within a group are identical field for field and set
                            // no Id, so only list position tells them apart. In this first group
                            // the poster order breaks the poster_4, poster_2, poster_3 cycle after
                            // eight entries.
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                    }
                },
                new Group
                {
                    Id = Guid.Parse("4015a2ec-bebd-46dd-8176-9c5e34f28732"),
                    Title = "Making A Film With An iPhone",
                    Movies = new List<Movie>
                    {
                        new Movie
                        {
                            // The second group's nine movies follow poster_4, poster_2, poster_3
                            // in strict threes.
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                    }
                },
                new Group
                {
                    Id = Guid.Parse("2431e8db-89d7-44ea-887d-bda3382c5972"),
                    Title = "Debut Documentaries",
                    Movies = new List<Movie>
                    {
                        new Movie
                        {
                            // This third group is the largest, with 16 movies. Its posters repeat
                            // poster_4, poster_2, poster_3 for twelve entries and then end with
                            // poster_4, poster_2, poster_4, poster_2.
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                    }
                },
                new Group
                {
                    Id = Guid.Parse("a292e109-2e4f-4af3-a114-2e98584eab9e"),
                    Title = "Sam Sample - New Director",
                    Movies = new List<Movie>
                    {
                        new Movie
                        {
                            // The fourth group holds 13 movies in the poster_4, poster_2, poster_3
                            // cycle, ending on poster_4.
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_2.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_3.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                        new Movie
                        {
                            PosterBlobUrl = $"poster_4.png",
                            Genre = "drama",
                            Runtime = TimeSpan.FromMinutes(8)
                        },
                    }
                }
            });
    }
}
