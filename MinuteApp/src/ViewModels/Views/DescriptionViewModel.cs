/*
 * Adds a description text to the shared item state and notifies bindings only when the text
 * changes under an ordinal, case-sensitive comparison.
 */
namespace MinuteApp.ViewModels.Views
{
    using System;

    public class DescriptionViewModel : ItemViewModel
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
    }
}
