/*
 * Genre model with a description and a color code, each setter notifying only when the ordinal
 * comparison finds a different string.
 */
namespace MinuteApp.Models
{
    using System;

    public class Genre : BaseModel
    {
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

        /// <summary>
        /// Kept as a plain string; nothing here checks or parses its format.
        /// </summary>
        private string colorCode;
        public string ColorCode
        {
            get { return colorCode; }
            set
            {
                if (string.Equals(colorCode, value, StringComparison.Ordinal))
                    return;

                colorCode = value;
                OnPropertyChanged();
            }
        }
    }
}
