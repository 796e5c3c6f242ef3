/*
 * Base of the models: an MvvmHelpers ObservableObject plus a Guid Id that notifies only when it
 * actually changes.
 */
using System;
using MvvmHelpers;

namespace MinuteApp.Models
{
    public class BaseModel : ObservableObject
    {
        private Guid id;

        public Guid Id
        {
            get { return id; }
            set
            {
                if (id == value)
                    return;

                id = value;
                OnPropertyChanged();
            }
        }
    }
}
