/*
 * Drives a discover tab that shows movie sections from the repository, a genre picker, and a text
 * search that swaps the sections for a results list. Init must run first: it stores the tile
 * sizes, creates the collections and loads the genre names, and PopulateDataIfNeeded then fills
 * the sections once. Each section tile gets its sizes, an image and a tap command, and a position
 * rule turns some tiles into video tiles. The featured section also gets a description tile. Both
 * searches fill FilterResults through DisplaySearchResults, and ClearFilter returns to the
 * sections and publishes EntrySearchCleared. Tapping a tile reloads the movie by Id and navigates
 * with it under "movie".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MinuteApp.Core;
using MinuteApp.Events;
using MinuteApp.Models;
using MinuteApp.Services.Logger;
using MinuteApp.ViewModels.Views;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MinuteApp.ViewModels.Common
{
    public class DiscoverTabContentViewModel : ViewModelBase
    {
        #region - Private fields -
        /// <summary>
        /// These values are written into each tile's Type. CreateMovieSectionModel compares against
        /// posterItemType to choose the image, and the featured description tile uses a third
        /// value, "Description".
        /// </summary>
        private const string posterItemType = "Poster";
        private const string videoItemType = "Video";
        /// <summary>
        /// This field is static, so all instances share one generator for the per-section video
        /// shift.
        /// </summary>
        private static readonly Random _random = new Random();

        private readonly Repository _repository;
        private readonly IEventAggregator _eventAggregator;

        private ObservableCollection<MovieSectionViewModel> _movieSections;
        private ObservableCollection<string> _genreList;
        private string _filterText;
        private string _searchedText;
        private ObservableCollection<MovieViewModel> _filterResults;
        private int _itemPosterHeight;
        private int _itemPosterWidth;
        private int _itemMovieHeight;
        private int _itemMovieWidth;
        private int _itemDescriptionHeight;
        private int _itemDescriptionWidth;
        private Thickness _itemMargin;
        private bool _isSearching;
        private int _searchColumnSpan;
        private bool _isGenreOpen;
        private string _genreTitle;
        private string _clearButtonTitle;
        private System.Windows.Input.ICommand _searchCommand;
        private System.Windows.Input.ICommand _clearSearchCommand;
        private System.Windows.Input.ICommand _searchGenreCommand;
        private System.Windows.Input.ICommand _genreCommand;

        #endregion

        #region - Constructor -
        public DiscoverTabContentViewModel(INavigationService navigationService, ILogger logger, IPageDialogService pageDialogService,
            IDeviceService deviceService, IUserDialogs userDialogs, IEventAggregator eventAggregator, Repository repo) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _repository = repo;
            _eventAggregator = eventAggregator;
            // The commands are built once and bound by the view. SearchGenreCommand takes the
            // chosen genre name as its string parameter.
            SearchCommand = CommandFactory.GetCommand(SearchMovieByNameOrKeywords);
            SearchGenreCommand = CommandFactory.GetCommand<string>(SearchMovieByGenre);
            ClearSearchCommand = CommandFactory.GetCommand(ClearFilter);
            GenreCommand = CommandFactory.GetCommand(GenreTapped);
        }
        #endregion

        #region - Public methods -
        /// <summary>
        /// async void, so callers cannot await it. The sizes and the collections are set before the
        /// first await, so tiles built later pick them up and PopulateDataIfNeeded can run at once.
        /// </summary>
        public async void Init(int itemPosterHeight, int itemPosterWidth, int itemMovieHeight, int itemMovieWidth, int itemDescriptionHeight, int itemDescriptionWidth, Thickness itemMargin)
        {
            // A span of 1 is the idle layout. DisplaySearchResults widens it to 2, and ClearFilter
            // sets it back.
            SearchColumnSpan = 1;
            ItemPosterHeight = itemPosterHeight;
            ItemPosterWidth = itemPosterWidth;
            ItemMovieHeight = itemMovieHeight;
            ItemMovieWidth = itemMovieWidth;
            ItemDescriptionHeight = itemDescriptionHeight;
            ItemDescriptionWidth = itemDescriptionWidth;
            ItemMargin = itemMargin;
            MovieSections = new ObservableCollection<MovieSectionViewModel>();
            FilterResults = new ObservableCollection<MovieViewModel>();
            GenreList = new ObservableCollection<string>();
            IsBusy = true;
            var genres = await _repository.GetGenres();

            if (genres.ToList() != null)
            {
                // GenreList keeps only each genre's Description text, not the genre object, so
                // SearchMovieByGenre receives and sends that text.
                genres.ToList().ForEach(g =>
                {
                    GenreList.Add(g.Description);
                });
            }
            IsBusy = false;
            // The picker starts closed and titled "all genres", with no clear-button label until a
            // search sets one.
            GenreTitle = "all genres";
            ClearButtonTitle = "";
            IsGenreOpen = false;

        }

        public async Task PopulateDataIfNeeded()
        {
            // Data loads only while MovieSections is empty, so returning to the tab does not fetch
            // again. If the repository gave no groups, the list stays empty and the next call
            // tries again. Init must have run first, since it creates MovieSections.
            if (!MovieSections.Any())
            {
                await GetData();
            }
        }
        #endregion

        #region - Public properties -
        public ObservableCollection<MovieSectionViewModel> MovieSections
        {
            get => _movieSections;
            set => SetProperty(ref _movieSections, value);
        }

        public ObservableCollection<string> GenreList
        {
            get => _genreList;
            set => SetProperty(ref _genreList, value);
        }

        public string FilterText
        {
            get => _filterText;
            set => SetProperty(ref _filterText, value);
        }
        public string SearchedText
        {
            get => _searchedText;
            set => SetProperty(ref _searchedText, value);
        }

        public ObservableCollection<MovieViewModel> FilterResults
        {
            get => _filterResults;
            set => SetProperty(ref _filterResults, value);
        }

        public int ItemPosterHeight
        {
            get => _itemPosterHeight;
            set => SetProperty(ref _itemPosterHeight, value);
        }

        public int ItemPosterWidth
        {
            get => _itemPosterWidth;
            set => SetProperty(ref _itemPosterWidth, value);
        }

        public int ItemMovieHeight
        {
            get => _itemMovieHeight;
            set => SetProperty(ref _itemMovieHeight, value);
        }

        public int ItemMovieWidth
        {
            get => _itemMovieWidth;
            set => SetProperty(ref _itemMovieWidth, value);
        }

        public int ItemDescriptionHeight
        {
            get => _itemDescriptionHeight;
            set => SetProperty(ref _itemDescriptionHeight, value);
        }

        public int ItemDescriptionWidth
        {
            get => _itemDescriptionWidth;
            set => SetProperty(ref _itemDescriptionWidth, value);
        }

        public Thickness ItemMargin
        {
            get => _itemMargin;
            set => SetProperty(ref _itemMargin, value);
        }

        public bool IsSearching
        {
            get => _isSearching;
            set => SetProperty(ref _isSearching, value);
        }

        public int SearchColumnSpan
        {
            get => _searchColumnSpan;
            set => SetProperty(ref _searchColumnSpan, value);
        }

        public bool IsGenreOpen
        {
            get => _isGenreOpen;
            set => SetProperty(ref _isGenreOpen, value);
        }

        public string GenreTitle
        {
            get => _genreTitle;
            set => SetProperty(ref _genreTitle, value);
        }

        public string ClearButtonTitle
        {
            get => _clearButtonTitle;
            set => SetProperty(ref _clearButtonTitle, value);
        }

        public System.Windows.Input.ICommand SearchCommand
        {
            get => _searchCommand;
            set => SetProperty(ref _searchCommand, value);
        }

        public System.Windows.Input.ICommand ClearSearchCommand
        {
            get => _clearSearchCommand;
            set => SetProperty(ref _clearSearchCommand, value);
        }


        public System.Windows.Input.ICommand SearchGenreCommand
        {
            get => _searchGenreCommand;
            set => SetProperty(ref _searchGenreCommand, value);
        }

        public System.Windows.Input.ICommand GenreCommand
        {
            get => _genreCommand;
            set => SetProperty(ref _genreCommand, value);
        }
        #endregion

        #region - Private methods -
        /// <summary>
        /// Rebuilds MovieSections from every group and then adds the featured description tile.
        /// IsBusy stays set for the whole load.
        /// </summary>
        private async Task GetData()
        {
            IsBusy = true;
            var groups = await _repository.GetAllGroups();

            // A null result leaves the existing sections in place rather than clearing them.
            if (groups != null)
            {
                MovieSections.Clear();
                groups.ToList().ForEach(g =>
                {
                    // Section tiles get showDetails false. Only search results show details.
                    MovieSections.Add(CreateMovieSectionModel(g, false));
                });
            }

            // Only the first section flagged IsFeatured gets a description tile.
            var featuredSection = MovieSections.FirstOrDefault(s => s.IsFeatured);
            // The Any check keeps Insert(1) in range. With one item the description is appended,
            // and with more it sits right after the first tile, so A, B, C becomes A, description,
            // B, C.
            if (featuredSection != null && featuredSection.ItemList.Any())
            {
                // The text comes from the matching source group, and the tile uses the description
                // sizes passed to Init.
                featuredSection.ItemList.Insert(1, new DescriptionViewModel
                {
                    Description = groups.FirstOrDefault(g => g.IsFeatured)?.Description,
                    ItemDescriptionWidth = this.ItemDescriptionWidth,
                    ItemDescriptionHeight = this.ItemDescriptionHeight,
                    Type = "Description"
                });
            }
            IsBusy = false;
        }

        /// <summary>
        /// A random 0 or 1, drawn once per section from one shared Random, picks which items become
        /// video tiles. Video items open the player and all others open the movie page.
        /// </summary>
        private MovieSectionViewModel CreateMovieSectionModel(Group group, bool showDetails)
        {
            var videoFirstInSection = _random.Next(0, 2);
            var movieSectionModel = MovieSectionViewModel.ToMovieSectionViewModel(group);

            foreach (var movie in movieSectionModel.ItemList)
            {
                // The source Movie is matched by Id to reach fields the tile lacks: the poster URL
                // and the episodes.
                var currentMovie = group.Movies.FirstOrDefault(m => m.Id == movie.Id);
                // Each item is checked by its index in the list, shifted by one when
                // videoFirstInSection is 1. The shift moves which items are videos; for example,
                // index 0 becomes video only with the shift.
                var tileIndex = movieSectionModel.ItemList.IndexOf(movie);
                if (videoFirstInSection == 1)
                {
                    tileIndex += 1;
                }

                // Trace: with no shift, items 1, 7 and 17 become videos. With the shift, items 0,
                // 6 and 16 do, since their tileIndex values 1, 7 and 17 are the ones
                // IsVideoTileIndex accepts.
                movie.Type = IsVideoTileIndex(tileIndex) ? videoItemType : posterItemType;
                // A poster tile shows the movie's poster. A video tile shows the first episode's
                // film still, or no image when there are no episodes, because a null episode list
                // is treated as empty.
                movie.Image = movie.Type == posterItemType ? currentMovie.PosterBlobUrl : (currentMovie.Episodes ?? new List<Episode>()).FirstOrDefault()?.FilmStillBlobUrl;
                movie.ItemPosterHeight = ItemPosterHeight;
                movie.ItemPosterWidth = ItemPosterWidth;
                movie.ItemMovieHeight = ItemMovieHeight;
                movie.ItemMovieWidth = ItemMovieWidth;
                movie.ItemMargin = ItemMargin;
                movie.ShowDetails = showDetails;
                // The same index test picks the tap target, so a tile's look and the page it opens
                // always agree.
                movie.TapCommand = IsVideoTileIndex(tileIndex) ? CommandFactory.GetCommand<MovieViewModel>(OpenVideoPage) : CommandFactory.GetCommand<MovieViewModel>(OpenMoviePage);
            }
            return movieSectionModel;
        }

        /// <summary>
        /// Re-reads the full movie by Id instead of passing the tile on. If the repository returns
        /// null, the tap does nothing.
        /// </summary>
        private async Task OpenMoviePage(MovieViewModel itemPressed)
        {
            var movie = await _repository.GetMoviesById(itemPressed.Id);
            if(movie !=null)
            {
                var parameters = new NavigationParameters
                {
                    { "movie", movie }
                };
                await NavigateAsync("MoviePage", parameters);
            }            
        }

        /// <summary>
        /// Works the same way as OpenMoviePage but opens the player page instead.
        /// </summary>
        private async Task OpenVideoPage(MovieViewModel itemPressed)
        {
            var movie = await _repository.GetMoviesById(itemPressed.Id);
            if (movie != null)
            {
                var parameters = new NavigationParameters
                {
                    { "movie", movie }
                };
                await NavigateAsync("VideoPlayerPage", parameters);
            }
        }

        private async Task SearchMovieByNameOrKeywords()
        {
            // Blank or whitespace input is reset to null, and no search or busy state starts.
            if (string.IsNullOrWhiteSpace(SearchedText))
            {
                SearchedText = null;
                return;
            }

            // One or two characters show a toast and keep the text so it can be corrected.
            if (SearchedText.Length < 3)
            {
                ToastError("The search filter should be at least 3 characters");
                return;
            }

            IsBusy = true;
            // The label names what will be cleared. SearchMovieByGenre sets "clear filter"
            // instead.
            ClearButtonTitle = "clear search";
            // The trimmed text is written back, so both the query and the "Results for" header use
            // it.
            SearchedText = SearchedText.Trim();
            var movies = await _repository.GetMoviesByNameOrKeywords(SearchedText);
            DisplaySearchResults(movies, $"Results for {SearchedText}");
            IsBusy = false;

        }

        private async Task SearchMovieByGenre(string genre)
        {
            IsBusy = true;
            ClearButtonTitle = "clear filter";
            // The chosen genre replaces the picker title and the picker closes. ClearFilter
            // restores "all genres".
            GenreTitle = genre;
            IsGenreOpen = false;
            var movies = await _repository.GetMoviesByGenre(genre);
            DisplaySearchResults(movies, genre);

            IsBusy = false;
        }

        /// <summary>
        /// Returns to the section view: it hides the results, narrows the search bar, empties both
        /// texts and the results, then publishes EntrySearchCleared so subscribers can react. It
        /// returns a completed Task so CommandFactory can wrap it like the async handlers.
        /// </summary>
        public Task ClearFilter()
        {
            IsSearching = false;
            SearchColumnSpan = 1;
            FilterText = string.Empty;
            SearchedText = string.Empty;
            GenreTitle = "all genres";
            FilterResults.Clear();
            _eventAggregator.GetEvent<EntrySearchCleared>().Publish();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Toggles the genre picker. SearchMovieByGenre also closes it after a pick.
        /// </summary>
        public Task GenreTapped()
        {
            IsGenreOpen = !IsGenreOpen;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Both searches use this to switch to results mode, set the header to filter and replace
        /// FilterResults. With no matches FilterResults stays empty while IsSearching is still
        /// true.
        /// </summary>
        private void DisplaySearchResults(IList<Movie> movies, string filter = "")
        {
            IsSearching = true;
            SearchColumnSpan = 2;
            FilterText = filter;
            FilterResults.Clear();
            if (movies.Any())
            {
                movies.ToList().ForEach(m =>
                {
                    FilterResults.Add(CreatePosterMovieModelForSearch(m));
                });
            }

        }

        /// <summary>
        /// Search tiles are always posters with details shown, and a tap always opens the movie
        /// page. The poster is smaller than a section tile, so 200 by 130 becomes 180 by 120.
        /// </summary>
        private MovieViewModel CreatePosterMovieModelForSearch(Movie m)
        {
            var movieModel = MovieViewModel.ToMovieModel(m);
            movieModel.Type = posterItemType;
            movieModel.Image = m.PosterBlobUrl;
            movieModel.ItemPosterHeight = ItemPosterHeight - 20;
            movieModel.ItemPosterWidth = ItemPosterWidth - 10;
            movieModel.ItemMovieHeight = ItemMovieHeight;
            movieModel.ItemMovieWidth = ItemMovieWidth;
            movieModel.ItemMargin = ItemMargin;
            movieModel.ShowDetails = true;
            movieModel.TapCommand = CommandFactory.GetCommand<MovieViewModel>(OpenMoviePage);
            return movieModel;
        }

        /// <summary>
        /// Returns true when 8(x+1) is a perfect square, which means x+1 is twice a square. So x =
        /// 1, 7, 17, 31 and 49 qualify (16, 64, 144, 256 and 400), and video tiles grow sparser
        /// further into a section.
        /// </summary>
        private bool IsVideoTileIndex(int x)
        {
            return Math.Sqrt(8 * (x + 1)) == (int)Math.Sqrt(8 * (x + 1));
        }
        #endregion
    }
}
