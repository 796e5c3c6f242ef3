/*
 * Drives a tab that either asks a question, showing a random movie portrait while no runtime is
 * chosen, or lists short films under a chosen runtime three at a time. Init stores the item sizes
 * and loads; RuntimeTapped sets SelectedRuntime and reloads; the ShowMore command steps through
 * pages. Movies are fetched from the repository in batches of nine and kept in the movies field,
 * so later pages and taps can be resolved. The visible page is copied into ItemList as
 * MovieViewModel items. Whenever a page comes back empty, the view falls back to the question,
 * which resets the runtime and the page count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MinuteApp.Core;
using MinuteApp.Events;
using MinuteApp.Models;
using MinuteApp.ViewModels.Views;
using Xamarin.Forms;
using Movie = MinuteApp.Models.Movie;
using Prism.Navigation;
using Prism.Events;
using MinuteApp.Services.Logger;
using Prism.Services;
using Acr.UserDialogs;

namespace MinuteApp.ViewModels.Common
{

    public class TodayTabContentViewModel : ViewModelBase
    {
        private IEventAggregator _eventAggregator;

        private readonly Repository _repository;
        /// <summary>
        /// This type tag is given to every list item built by CreateMovieModel.
        /// </summary>
        private const string posterItemType = "Poster";

        /// <summary>
        /// Counts ShowMore presses since the last question. Each press moves three items further,
        /// so the overall item offset is three times this count.
        /// </summary>
        private int showMoreCount = 0;

        /// <summary>
        /// The random movie shown in the question view; it is null when the repository returned
        /// none.
        /// </summary>
        Movie questionMovie;

        /// <summary>
        /// ShowFirstPageOfResults replaces this with a new collection and raises the property
        /// change, while ShowMoreResults clears and refills the same collection and relies on
        /// collection change events.
        /// </summary>
        public ObservableCollection<MovieViewModel> ItemList
        {
            get { return _itemList; }
            set
            {
                if (Equals(_itemList, value))
                {
                    return;
                }

                _itemList = value;
                OnPropertyChanged("ItemList");
            }
        }

        private int _selectedRuntime;

        public int SelectedRuntime
        {
            get { return _selectedRuntime; }
            set
            {
                if (_selectedRuntime == value)
                {
                    return;
                }

                _selectedRuntime = value;
                // DisplayQuestion is computed from SelectedRuntime and has no setter, so its
                // change is raised here.
                OnPropertyChanged("DisplayQuestion");
                OnPropertyChanged("SelectedRuntime");

            }
        }

        public bool DisplayQuestion { get { return SelectedRuntime == 0; } }

        string _questionMoviePhotoBlobUrl;

        public string QuestionMoviePhotoBlobUrl
        {
            get { return _questionMoviePhotoBlobUrl; }
            set
            {
                if (string.Equals(_questionMoviePhotoBlobUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _questionMoviePhotoBlobUrl = value;
                OnPropertyChanged("QuestionMoviePhotoBlobUrl");
            }
        }

        string _questionMovieTitle;

        public string QuestionMovieTitle
        {
            get { return _questionMovieTitle; }
            set
            {
                if (string.Equals(_questionMovieTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _questionMovieTitle = value;
                OnPropertyChanged("QuestionMovieTitle");
            }
        }

        string _questionMovieAuthorYear;

        public string QuestionMovieAuthorYear
        {
            get { return _questionMovieAuthorYear; }
            set
            {
                if (string.Equals(_questionMovieAuthorYear, value, StringComparison.Ordinal))
                {
                    return;
                }

                _questionMovieAuthorYear = value;
                OnPropertyChanged("QuestionMovieAuthorYear");
            }
        }

        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value)
                {
                    return;
                }

                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }
        private int _itemPosterHeight;

        public int ItemPosterHeight
        {
            get { return _itemPosterHeight; }
            set
            {
                if (_itemPosterHeight == value)
                {
                    return;
                }

                _itemPosterHeight = value;
                OnPropertyChanged("ItemPosterHeight");
            }
        }

        private int _itemPosterWidth;

        public int ItemPosterWidth
        {
            get { return _itemPosterWidth; }
            set
            {
                if (_itemPosterWidth == value)
                {
                    return;
                }

                _itemPosterWidth = value;
                OnPropertyChanged("ItemPosterWidth");
            }
        }

        private int _itemMovieHeight;

        public int ItemMovieHeight
        {
            get { return _itemMovieHeight; }
            set
            {
                if (_itemMovieHeight == value)
                {
                    return;
                }

                _itemMovieHeight = value;
                OnPropertyChanged("ItemMovieHeight");
            }
        }

        private int _itemMovieWidth;

        public int ItemMovieWidth
        {
            get { return _itemMovieWidth; }
            set
            {
                if (_itemMovieWidth == value)
                {
                    return;
                }

                _itemMovieWidth = value;
                OnPropertyChanged("ItemMovieWidth");
            }
        }

        private Thickness _itemMargin;

        public Thickness ItemMargin
        {
            get { return _itemMargin; }
            set
            {
                if (_itemMargin == value)
                {
                    return;
                }

                _itemMargin = value;
                OnPropertyChanged("ItemMargin");
            }
        }



        /// <summary>
        /// Holds the current batch of up to nine movies. Later pages are sliced from it and
        /// OpenMoviePage looks tapped items up in it, so it must hold the batch the visible page
        /// came from.
        /// </summary>
        IList<Movie> movies = new List<Movie>();
        public TodayTabContentViewModel(INavigationService navigationService, ILogger logger, IPageDialogService pageDialogService, IDeviceService deviceService, IUserDialogs userDialogs, IEventAggregator eventAggregator, Repository repo) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {

            _repository = repo;
            _eventAggregator = eventAggregator;

            ShowMore = CommandFactory.GetCommand(ShowMoreResults);

            RuntimeTappedCommand = CommandFactory.GetCommand<string>(RuntimeTapped);

        }

        public async void Init(int itemPosterHeight, int itemPosterWidth, int itemMovieHeight, int itemMovieWidth, Thickness itemMargin)
        {

            // The sizes are stored before loading because CreateMovieModel copies them into each
            // item as it is built; items already created do not pick up later changes.
            ItemPosterHeight = itemPosterHeight;
            ItemPosterWidth = itemPosterWidth;
            ItemMovieHeight = itemMovieHeight;
            ItemMovieWidth = itemMovieWidth;
            ItemMargin = itemMargin;

            await GetData();

        }

        ICommand _showMore;
        ObservableCollection<MovieViewModel> _itemList;

        public ICommand ShowMore
        {
            get { return _showMore; }
            set
            {
                if (Equals(_showMore, value))
                {
                    return;
                }

                _showMore = value;
                OnPropertyChanged("ShowMore");
            }
        }

        ICommand _runtimeTappedCommand;

        public ICommand RuntimeTappedCommand
        {
            get { return _runtimeTappedCommand; }
            set
            {
                if (Equals(_runtimeTappedCommand, value))
                {
                    return;
                }

                _runtimeTappedCommand = value;
                OnPropertyChanged("RuntimeTappedCommand");
            }
        }

        private async Task GetData()
        {
            IsBusy = true;

            // A runtime of 0 means none is chosen, which is the question view.
            if (SelectedRuntime != 0)
            {
                await ShowFirstPageOfResults();
            }
            else
            {
                await ShowQuestion();
            }

            IsBusy = false;
        }

        private async Task ShowMoreResults()
        {
            IsBusy = true;

            // Pages cycle within a batch of nine. A count of 1 shows items 3–5 and a count of 2
            // shows items 6–8 of the current batch. A count of 3 gives pageInBatch 0 and
            // batchIndex 1, so a new batch is fetched from offset 9 and its first three items are
            // shown.
            showMoreCount++;

            var pageInBatch = showMoreCount % 3;

            if (pageInBatch == 0)
            {


                int batchIndex = showMoreCount / 3;

                if (movies != null)
                {
                    GC.Collect();
                }


                // The third argument grows by nine per batch, for example 18 when showMoreCount is
                // 6, and the fourth is the batch size.
                movies = await _repository.GetMoviesByRuntime(0, SelectedRuntime, batchIndex * 9, 9);

                if (movies.ToList() != null)
                {
                    var pageMovies = movies.Take(3).ToList();

                    if (pageMovies.Any())
                    {
                        _eventAggregator.GetEvent<ScrollViewScroll>().Publish();

                        // ItemList must already exist, as created by ShowFirstPageOfResults,
                        // because it is cleared in place.
                        ItemList.Clear();
                        pageMovies.ForEach(m =>
                        {
                            ItemList.Add(CreateMovieModel(m));
                        });

                    }
                    else
                    {
                        // An empty batch ends the results and returns to the question, which
                        // resets showMoreCount to 0.
                        await ShowQuestion();
                    }

                }
            }
            else
            {
                // This works on the batch already in memory; for example, a pageInBatch of 2 takes
                // items 6–8. A batch shorter than nine can leave this page empty.
                var pageMovies = movies.Skip(pageInBatch * 3).Take(3).ToList();
                if (pageMovies != null && pageMovies.Any())
                {
                    _eventAggregator.GetEvent<ScrollViewScroll>().Publish();

                    ItemList.Clear();
                    pageMovies.ForEach(m =>
                    {
                        ItemList.Add(CreateMovieModel(m));
                    });

                }
                else
                {
                    await ShowQuestion();
                }

            }

            IsBusy = false;

        }

        private MovieViewModel CreateMovieModel(Models.Movie m)
        {
            var movieModel = MovieViewModel.ToMovieModel(m);
            // Image is taken from PosterBlobUrl, which may hold a remote URL or, after
            // DownloadMoviePictures, a local file path.
            movieModel.Type = posterItemType;
            movieModel.Image = m.PosterBlobUrl;

            movieModel.ItemPosterHeight = ItemPosterHeight;
            movieModel.ItemPosterWidth = ItemPosterWidth;
            movieModel.ItemMovieHeight = ItemMovieHeight;
            movieModel.ItemMovieWidth = ItemMovieWidth;
            movieModel.ItemMargin = ItemMargin;

            // Each item gets its own command, which passes the tapped item back to OpenMoviePage.
            movieModel.TapCommand = CommandFactory.GetCommand<MovieViewModel>(OpenMoviePage);
            return movieModel;
        }

        private async Task ShowFirstPageOfResults()
        {
            Title = string.Format("short films under {0} minutes...", SelectedRuntime);

            // A fresh collection is assigned so that bindings switch to it through the property
            // change before any items are added.
            ItemList = new ObservableCollection<MovieViewModel>();

            // Fetches the first batch of nine; ShowMoreResults shows the two further pages of this
            // batch without another fetch.
            movies = await _repository.GetMoviesByRuntime(0, SelectedRuntime, 0, 9);

            if (movies.ToList() != null && movies.Any())
            {
                ItemList.Clear();
                movies.Take(3).ToList().ForEach(m =>
                {

                    ItemList.Add(CreateMovieModel(m));

                });

            }
            else
            {
                await ShowQuestion();
            }

        }

        private async Task ShowQuestion()
        {
            // showMoreCount and SelectedRuntime are reset to 0, so DisplayQuestion becomes true
            // and a later runtime choice starts at the first page.
            showMoreCount = 0;
            SelectedRuntime = 0;
            Title = string.Empty;
            // The question fields are blanked before the repository call, so the previous movie is
            // not shown while the next one loads. They stay blank if none is returned.
            QuestionMoviePhotoBlobUrl = string.Empty;
            QuestionMovieTitle = string.Empty;
            QuestionMovieAuthorYear = string.Empty;

            questionMovie = await _repository.GetRandomMoviePortrait();

            if (questionMovie != null)
            {
                QuestionMoviePhotoBlobUrl = questionMovie.MoviePortraitBlobUrl;
                QuestionMovieTitle = questionMovie.Name;
                QuestionMovieAuthorYear = questionMovie.MovieAuthorYear;
            }

        }


        private async Task OpenMoviePage(MovieViewModel itemPressed)
        {

            // Only movies in the current batch resolve; an item whose Id is not found there is
            // ignored and no navigation happens.
            var movie = movies.FirstOrDefault(m => m.Id == itemPressed.Id);

            if (movie != null)
            {
                // The model Movie, not the list item, is passed to MoviePage under the key
                // "movie".
                NavigationParameters navigationParams = new NavigationParameters
                {
                    { "movie", movie }
                };

                await NavigateAsync("MoviePage", navigationParams);

            }

        }

        private async Task RuntimeTapped(string runtime)
        {
            // Convert.ToInt32 returns 0 for a null string, which leads to the question view, and
            // throws on text that is not a number. GetData runs even if the value is unchanged,
            // which reloads the first page.
            SelectedRuntime = Convert.ToInt32(runtime);
            await GetData();
        }


    }
}
