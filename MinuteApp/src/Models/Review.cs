/*
 * Review model linking a user and an episode by Guid, with the reviewer's first and last names,
 * the review text and an integer rating, each setter notifying only on change.
 */
using System;

namespace MinuteApp.Models
{
    public class Review: BaseModel
    {
        private Guid userId;

        /// <summary>
        /// Guid.Empty is the default until set; equality uses the Guid value, not a reference.
        /// </summary>
        public Guid UserId
        {
            get { return userId; }
            set
            {
                if (userId == value)
                    return;

                userId = value;
                OnPropertyChanged();
            }
        }

        private Guid episodeId;

        public Guid EpisodeId
        {
            get { return episodeId; }
            set
            {
                if (episodeId == value)
                    return;

                episodeId = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// No constructor sets defaults, so the strings here start null, unlike User and Author.
        /// </summary>
        private string userFirstName;

        /// <summary>
        /// Copied name strings stored beside UserId; no combined name property exists in this
        /// class.
        /// </summary>
        public string UserFirstName
        {
            get { return userFirstName; }
            set
            {
                if (string.Equals(userFirstName, value, StringComparison.Ordinal))
                    return;

                userFirstName = value;
                OnPropertyChanged();
            }
        }

        private string userLastName;

        public string UserLastName
        {
            get { return userLastName; }
            set
            {
                if (string.Equals(userLastName, value, StringComparison.Ordinal))
                    return;

                userLastName = value;
                OnPropertyChanged();
            }
        }


        private string text;

        public string Text
        {
            get { return text; }
            set
            {
                // Ordinal comparison: a case-only edit counts as a change and notifies.
                if (string.Equals(text, value, StringComparison.Ordinal))
                    return;

                text = value;
                OnPropertyChanged();
            }
        }

        private int raiting;

        /// <summary>
        /// Any int is accepted; nothing here clamps it to a rating scale.
        /// </summary>
        public int Raiting
        {
            get { return raiting; }
            set
            {
                if (raiting == value)
                    return;

                raiting = value;
                OnPropertyChanged();
            }
        }

    }
}
