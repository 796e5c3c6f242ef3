/*
 * Author model with first and last names, a photo URL, a biography and a list of movies, raising
 * property-change notifications when values change. The name setters also notify the computed full
 * name, so bound views refresh it.
 */
using System.Collections.Generic;
using System;

namespace MinuteApp.Models
{
    public class Author : BaseModel
    {
        private string firstName;

        /// <summary>
        /// Strings start empty and the movie list is created, so a new author never exposes null
        /// for these.
        /// </summary>
        public Author()
        {
            FirstName = string.Empty;
            LastName = string.Empty;
            Biography = string.Empty;
            MovieSeries = new List<Movie>();
        }

        public string FirstName
        {
            get { return firstName; }
            set
            {
                if (string.Equals(firstName, value, StringComparison.Ordinal))
                    return;

                firstName = value;
                // Raised before FirstName's own notification because AuthorFullName is built from
                // it; LastName's setter does the same.
                OnPropertyChanged(nameof(AuthorFullName));
                OnPropertyChanged();
            }
        }

        private string lastName;

        public string LastName
        {
            get { return lastName; }
            set
            {
                if (string.Equals(lastName, value, StringComparison.Ordinal))
                    return;

                lastName = value;
                OnPropertyChanged(nameof(AuthorFullName));
                OnPropertyChanged();
            }
        }

        public string AuthorFullName
        {
            // Joins the parts with one space: "Ada" and "" give "Ada ", keeping the trailing
            // space.
            get { return $"{FirstName} {LastName}"; }
        }

        private string photoBlobUrl;

        public string PhotoBlobUrl
        {
            get { return photoBlobUrl; }
            set
            {
                if (string.Equals(photoBlobUrl, value, StringComparison.Ordinal))
                    return;

                photoBlobUrl = value;
                OnPropertyChanged();
            }
        }

        private string biography;
        public string Biography
        {
            get { return biography; }
            set
            {
                if (string.Equals(biography, value, StringComparison.Ordinal))
                    return;

                biography = value;
                OnPropertyChanged();
            }
        }

        private List<Movie> movieSeries;
        public List<Movie> MovieSeries
        {
            get { return movieSeries; }
            set { 
                  // Reference comparison: a new list instance always notifies, while adding to the
                  // existing list raises nothing here.
                  if(Equals(movieSeries, value))
                    return;

                 movieSeries = value;
            OnPropertyChanged();
            }
        }
    }
}
