/*
 * Extends the item state with display strings for genre, duration, title and author-year, each
 * notifying bindings only on an ordinal change, and builds one from a Movie model.
 */
namespace MinuteApp.ViewModels.Views
{
    using System;
    using MinuteApp.Models;

    public class MovieViewModel : ItemViewModel
    {
        private string _genre;
        private string _duration;
        private string _title;
        private string _movieAuthorYear;

        public string Genre
        {
            get { return _genre; }
            set
            {
                if (string.Equals(_genre, value, StringComparison.Ordinal))
                    return;

                _genre = value;
                OnPropertyChanged();
            }
        }

        public string Duration
        {
            get { return _duration; }
            set
            {
                if (string.Equals(_duration, value, StringComparison.Ordinal))
                    return;

                _duration = value;
                OnPropertyChanged();
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;

                _title = value;
                OnPropertyChanged();
            }
        }

        public string MovieAuthorYear
        {
            get { return _movieAuthorYear; }
            set
            {
                if (string.Equals(_movieAuthorYear, value, StringComparison.Ordinal))
                    return;

                _movieAuthorYear = value;
                OnPropertyChanged();
            }
        }

        public static MovieViewModel ToMovieModel(Movie movie)
        {
            // Only Id and the four text fields are copied. Type, Image, the sizes, the margin,
            // ShowDetails and TapCommand stay at their defaults for the caller to set. Duration
            // takes the short runtime string exactly as Movie formats it.
            return new MovieViewModel
            {
                Id = movie.Id,
                Genre = movie.Genre,
                Duration = movie.RuntimeStringShort,
                Title = movie.Name,
                MovieAuthorYear = movie.MovieAuthorYear
            };
        }
    }
}
