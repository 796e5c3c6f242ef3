/*
 * Holds one titled section of item view models for display, and builds it from a Group. Each
 * setter returns early when the new value equals the old one, so a change notification is raised
 * only on a real change. ToMovieSectionViewModel fills all four properties at once from the
 * group's fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MinuteApp.ViewModels.Views;
using MvvmHelpers;

namespace MinuteApp.Models
{
    /// <summary>
    /// A titled section of item view models for display, built from a Group.
    /// </summary>
    public class MovieSectionViewModel :ObservableObject
    {
        #region public Guid Id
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
        #endregion

        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;

                title = value;
                OnPropertyChanged();
            }
        }

        #region public bool IsFeatured
        private bool isFeatured;

        public bool IsFeatured
        {
            get { return isFeatured; }
            set
            {
                if (isFeatured == value)
                    return;

                isFeatured = value;
                OnPropertyChanged();
            }
        }
        #endregion

        private ObservableCollection<ItemViewModel> itemList;

        public ObservableCollection<ItemViewModel> ItemList
        {
            get { return itemList; }
            set
            {
                // Equals here compares collection references, so assigning a different collection
                // with the same items still notifies, while assigning the same instance again does
                // not.
                if (Equals(itemList, value))
                    return;

                itemList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maps a group to a section; a null Movies list gives an empty ItemList rather than a null
        /// one. Each movie goes through MovieViewModel.ToMovieModel, in order.
        /// </summary>
        public static MovieSectionViewModel ToMovieSectionViewModel(Group group)
        {
            // The list holds MovieViewModel items and is copied into an ObservableCollection of
            // ItemViewModel, which compiles only because MovieViewModel converts to ItemViewModel
            // by reference.
            var movieViewModels = new System.Collections.Generic.List<MovieViewModel>();

            if (group.Movies != null)
            {
                // ToList takes a snapshot so that ForEach can run, and a group with three movies
                // yields three view models in the same order.
                group.Movies.ToList().ForEach(m =>
                    movieViewModels.Add(MovieViewModel.ToMovieModel(m)));
            }
            return new MovieSectionViewModel()
            {
                Id = group.Id,
                Title =group.Title,
                ItemList = new ObservableCollection<ItemViewModel>(movieViewModels),
                IsFeatured = group.IsFeatured
            };
        }
    }
}
