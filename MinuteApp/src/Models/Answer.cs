/*
 * Answer model holding a single text value beside the Id from BaseModel; assigning text equal
 * under ordinal, case-sensitive comparison raises no notification.
 */
using System;

namespace MinuteApp.Models
{
    public class Answer:BaseModel
    {
        private string text;
        public string Text
        {
            get { return text; }
            set
            {
                if (string.Equals(text, value, StringComparison.Ordinal))
                    return;
                text = value;
                OnPropertyChanged();
            }
        }
    }
}
