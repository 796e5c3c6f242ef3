/*
 * Question model with text and a collection of Answer models, each setter notifying only on a
 * change: text by ordinal comparison, answers by reference.
 */
using System;
using System.Collections.Generic;

namespace MinuteApp.Models
{
    public class Question : BaseModel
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


        /// <summary>
        /// Starts null; items added to or removed from the collection raise no notification here.
        /// </summary>
        private ICollection<Answer> _answers;
        public ICollection<Answer> Answers
        {
            get { return _answers; }
            set
            {
                if (Equals(_answers, value))
                    return;
                _answers = value;
                OnPropertyChanged();
            }
        }
    }
}
