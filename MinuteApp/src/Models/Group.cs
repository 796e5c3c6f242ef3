/*
 * Group model with a title, description, featured flag and a sequence of movies; each setter
 * raises a change notification only when the value differs.
 */
using System;
using System.Collections.Generic;

namespace MinuteApp.Models
{
    public class Group : BaseModel
    {
        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                // Ordinal compare: "Drama" to "drama" counts as a change and notifies.
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;

                title = value;
                OnPropertyChanged();
            }
        }


        private string description;
        public string Description
        {
            get { return description; }
            set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                    return;

                description = value;
                OnPropertyChanged();
            }
        }

        private bool isFeatured;

        public bool IsFeatured
        {
            get { return isFeatured; }
            set
            {
                if (isFeatured == value)
                    return;

                isFeatured = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Held as assigned, possibly a deferred query; nothing here materializes it, and Equals
        /// compares references, so an equal but new sequence still notifies.
        /// </summary>
        private IEnumerable<Movie> movies;

        public IEnumerable<Movie> Movies
        {
            get { return movies; }
            set
            {
                if (Equals(movies, value))
                    return;

                movies = value;
                OnPropertyChanged();
            }
        }
    }
}
