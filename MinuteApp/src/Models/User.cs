/*
 * User model with first and last name, email, phone and photo strings, each notifying only when
 * the ordinal comparison finds a change.
 */
using System;

namespace MinuteApp.Models
{
    public class User : BaseModel
    {
        private string userFirstName;

        /// <summary>
        /// All five strings start empty, so a new User exposes no null text; each assignment here
        /// notifies because the fields begin null.
        /// </summary>
        public User()
        {
            UserFirstName = string.Empty;
            UserLastName = string.Empty;
            Email = string.Empty;
            Phone = string.Empty;
            Photo = string.Empty;
        }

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

        private string email;

        public string Email
        {
            get { return email; }
            set
            {
                // Stored as given; no format check, and case differences count as a change.
                if (string.Equals(email, value, StringComparison.Ordinal))
                    return;

                email = value;
                OnPropertyChanged();
            }
        }


        private string phone;
        public string Phone
        {
            get { return phone; }
            set
            {
                // Kept as text, so leading zeros and symbols survive.
                if (string.Equals(phone, value, StringComparison.Ordinal))
                    return;

                phone = value;
                OnPropertyChanged();
            }
        }

        private string photo;

        /// <summary>
        /// Photo is held as a plain string; nothing here checks whether it is a URL or data.
        /// </summary>
        public string Photo
        {
            get { return photo; }
            set
            {
                if (string.Equals(photo, value, StringComparison.Ordinal))
                    return;

                photo = value;
                OnPropertyChanged();
            }
        }
    }
}
