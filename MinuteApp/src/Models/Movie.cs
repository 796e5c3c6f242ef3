/*
 * Movie model for a film or series: names, author fields, artwork URLs, year, genre, runtime,
 * texts and its episodes, all raising change notifications. Setters also notify the computed
 * strings built from them: Name and Year refresh MovieTitleYear, author names and Year refresh
 * AuthorName and MovieAuthorYear, and Runtime refreshes both runtime strings. The computed runtime
 * strings are kept out of JSON. IsLocal combines the poster URL with the first episode's own
 * IsLocal check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace MinuteApp.Models
{
    public class Movie : BaseModel
    {

        private string name;
        private Guid authorId;
        private string authorFirstName;
        private string authorSecondName;
        private string posterBlobUrl;
        private string moviePortraitBlobUrl;
        private bool isSeries;
        private int year;
        private string genre;
        private TimeSpan runtime;
        private string synopsis;
        private string description;
        private string keywords;
        private ICollection<Episode> episodes;

        public Movie()
        {
            // Episodes is created first and strings start empty so IsLocal and the computed
            // strings never meet null on a fresh movie.
            Episodes = new List<Episode>();
            Name = string.Empty;
            AuthorFirstName = string.Empty;
            AuthorSecondName = string.Empty;
            PosterBlobUrl = string.Empty;
            MoviePortraitBlobUrl = string.Empty;
            // year is already 0, so this assignment returns early and raises nothing.
            Year = 0;
        }

        public string Name
        {
            get { return name; }
            set
            {

               
                if (string.Equals(name, value, StringComparison.Ordinal))
                    return;

                name = value;
                OnPropertyChanged(nameof(MovieTitleYear));
                OnPropertyChanged();
            }
        }

        public string MovieAuthorYear
        {
            // Example: author "Jane Doe" and Year 2019 give "Jane Doe - 2019"; Name plays no part,
            // so its setter skips this property.
            get { return $"{AuthorName} - {Year}"; }
        }

        public string MovieTitleYear
        {
            // Example: Name "Up" and Year 2009 give "Up (2009)"; an unset Year shows as "(0)".
            get { return $"{Name} ({Year})"; }
        }

        /// <summary>
        /// Only a Guid link; changing it does not touch the stored author name strings.
        /// </summary>
        public Guid AuthorId
        {
            get { return authorId; }
            set
            {
                if (authorId == value)
                    return;

                authorId = value;
                OnPropertyChanged();
            }
        }

        public string AuthorFirstName
        {
            get { return authorFirstName; }
            set
            {
                if (string.Equals(authorFirstName, value, StringComparison.Ordinal))
                    return;

                authorFirstName = value;
                OnPropertyChanged(nameof(AuthorName));
                OnPropertyChanged(nameof(MovieAuthorYear));
                OnPropertyChanged();
            }
        }

        public string AuthorSecondName
        {
            get { return authorSecondName; }
            set
            {
                if (string.Equals(authorSecondName, value, StringComparison.Ordinal))
                    return;

                authorSecondName = value;
                OnPropertyChanged(nameof(AuthorName));
                OnPropertyChanged(nameof(MovieAuthorYear));
                OnPropertyChanged();
            }
        }

        public string AuthorName
        {
            // A missing part leaves a stray space: first "Jane" with second "" gives "Jane ".
            get { return $"{AuthorFirstName} {AuthorSecondName}"; }
        }

        public string PosterBlobUrl
        {
            get { return posterBlobUrl; }
            set
            {
                if (string.Equals(posterBlobUrl, value, StringComparison.Ordinal))
                    return;

                posterBlobUrl = value;
                OnPropertyChanged();
            }
        }

        public string MoviePortraitBlobUrl
        {
            get { return moviePortraitBlobUrl; }
            set
            {
                if (string.Equals(moviePortraitBlobUrl, value, StringComparison.Ordinal))
                    return;

                moviePortraitBlobUrl = value;
                OnPropertyChanged();
            }
        }

        public bool IsSeries
        {
            get { return isSeries; }
            set
            {
                if (isSeries == value)
                    return;

                isSeries = value;
                OnPropertyChanged();
            }
        }

        public int Year
        {
            get { return year; }
            set
            {
                if (year == value)
                    return;

                year = value;
                OnPropertyChanged(nameof(MovieAuthorYear));
                OnPropertyChanged(nameof(MovieTitleYear));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Genre is a free string here, not a Genre model.
        /// </summary>
        public string Genre
        {
            get { return genre; }
            set
            {
                if (string.Equals(genre, value, StringComparison.Ordinal))
                    return;

                genre = value;
                OnPropertyChanged();
            }
        }

        public TimeSpan Runtime
        {
            get { return runtime; }
            set
            {
                if (TimeSpan.Equals(runtime, value))
                    return;

                runtime = value;
                // Both derived string forms are notified before Runtime itself.
                OnPropertyChanged(nameof(RuntimeStringShort));
                OnPropertyChanged(nameof(RuntimeString));
                OnPropertyChanged();
            }
        }

        public string Synopsis
        {
            get { return synopsis; }
            set
            {
                if (string.Equals(synopsis, value, StringComparison.Ordinal))
                    return;

                synopsis = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Derived from Runtime, so Json.NET neither writes nor reads it.
        /// </summary>
        [JsonIgnore]
        public string RuntimeStringShort
        {
            get
            {
                string runtimeText = "";
                // Uses the Hours component, which excludes days: 25h 10m yields "1h 10m". Exactly
                // 2h yields "2h " with a trailing space.
                if (Runtime.Hours > 0) runtimeText += $"{Runtime.Hours}h ";
                if (Runtime.Minutes > 0) runtimeText += $"{Runtime.Minutes}m";
                // Under a minute, such as 45 seconds, leaves the text empty, so "0m" is returned.
                if (string.IsNullOrEmpty(runtimeText))
                    return "0m";

                return runtimeText;
            }
        }

        [JsonIgnore]
        public string RuntimeString
        {
            get
            {
                // Custom format h:mm:ss, e.g. 1h 5m 3s gives "1:05:03"; days are not shown, so 25h
                // gives "1:00:00".
                return Runtime.ToString(@"h\:mm\:ss");
            }
        }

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

        public string Keywords
        {
            get { return keywords; }
            set
            {
                if (string.Equals(keywords, value, StringComparison.Ordinal))
                    return;

                keywords = value;
                OnPropertyChanged();
            }
        }

        public ICollection<Episode> Episodes
        {
            get { return episodes; }
            set
            {
                // Reference check: assigning a new collection notifies, adding to the current one
                // does not.
                if (Equals(episodes, value))
                    return;

                episodes = value;
                OnPropertyChanged();
            }
        }

        public bool IsLocal()
        {

            // Order matters: Any runs before First, so an empty episode list returns false instead
            // of throwing. True needs a non-http poster and a local first episode; later episodes
            // are not checked.
            return !PosterBlobUrl.ToLower().StartsWith("http") && Episodes.Any() && Episodes.First().IsLocal();
        }
    }
}
