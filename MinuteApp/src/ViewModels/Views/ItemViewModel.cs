/*
 * Holds the bindable state of one list item: an identifier, a type string, an image, sizes for the
 * poster, movie and description layouts, a margin, a details flag and a tap command. Each setter
 * compares the new value with the stored one and raises PropertyChanged only on a real change, so
 * assigning the same value again triggers no UI update. DescriptionViewModel and MovieViewModel
 * derive from it and add their own text fields.
 */
namespace MinuteApp.ViewModels.Views
{
    using System;
    using System.Windows.Input;
    using MvvmHelpers;
    using Xamarin.Forms;

    public class ItemViewModel : ObservableObject
    {
        private Guid id;
        private string type;
        private string image;
        private int itemPosterHeight;
        private int itemPosterWidth;
        private int itemMovieHeight;
        private int itemMovieWidth;
        private int itemDescriptionHeight;
        private int itemDescriptionWidth;
        private Thickness itemMargin;
        private bool showDetails;
        private ICommand tapCommand;

        public Guid Id
        {
            get => id;
            set
            {
                // A Guid is compared by value, so setting Guid.Empty on a new item raises nothing
                // because that is already the default.
                if (id == value) return;
                id = value;
                OnPropertyChanged();
            }
        }

        public string Type
        {
            get { return type; }
            set
            {
                // The comparison is ordinal and case-sensitive; a change in letter case alone
                // still notifies.
                if (string.Equals(type, value, StringComparison.Ordinal))
                    return;

                type = value;
                OnPropertyChanged();
            }
        }

        public string Image
        {
            get { return image; }
            set
            {
                if (string.Equals(image, value, StringComparison.Ordinal))
                    return;

                image = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Height and width are separate properties that notify on their own, so resizing an item
        /// raises two notifications, one per dimension.
        /// </summary>
        public int ItemPosterHeight
        {
            get => itemPosterHeight;
            set
            {
                if (itemPosterHeight == value) return;
                itemPosterHeight = value;
                OnPropertyChanged();
            }
        }

        public int ItemPosterWidth
        {
            get => itemPosterWidth;
            set
            {
                if (itemPosterWidth == value) return;
                itemPosterWidth = value;
                OnPropertyChanged();
            }
        }

        public int ItemMovieHeight
        {
            get => itemMovieHeight;
            set
            {
                if (itemMovieHeight == value) return;
                itemMovieHeight = value;
                OnPropertyChanged();
            }
        }

        public int ItemMovieWidth
        {
            get => itemMovieWidth;
            set
            {
                if (itemMovieWidth == value) return;
                itemMovieWidth = value;
                OnPropertyChanged();
            }
        }

        public int ItemDescriptionHeight
        {
            get => itemDescriptionHeight;
            set
            {
                if (itemDescriptionHeight == value) return;
                itemDescriptionHeight = value;
                OnPropertyChanged();
            }
        }

        public int ItemDescriptionWidth
        {
            get => itemDescriptionWidth;
            set
            {
                if (itemDescriptionWidth == value) return;
                itemDescriptionWidth = value;
                OnPropertyChanged();
            }
        }

        public Thickness ItemMargin
        {
            get { return itemMargin; }
            set
            {
                // Thickness equality compares all four sides, so a change to any one side notifies
                // bindings.
                if (itemMargin == value) return;
                itemMargin = value;
                OnPropertyChanged();
            }
        }

        public bool ShowDetails
        {
            get => showDetails;
            set
            {
                if (showDetails == value) return;
                showDetails = value;
                OnPropertyChanged();
            }
        }

        public ICommand TapCommand
        {
            get => tapCommand;
            set
            {
                // A new command instance notifies bindings even if it behaves like the old one,
                // unless its type overrides Equals.
                if (Equals(tapCommand, value)) return;
                tapCommand = value;
                OnPropertyChanged();
            }
        }
    }
}
