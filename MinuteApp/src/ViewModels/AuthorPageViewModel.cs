/*
 * Backs an author detail page. On navigation it reads an author id from the parameters, loads that
 * author from the repository, copies the author's movie series into a bindable collection, and
 * publishes a carousel event so listeners can refresh. Tapping the movie that is already current
 * fetches it again by id and opens the movie page with it. Two tab commands switch between
 * biography and filmography by toggling a flag and swapping the highlight colour between the two
 * tab backgrounds. IsBusy is set around loading, and IsUIVisible combines it with the zero-state
 * flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MinuteApp.Core;
using MinuteApp.Events;
using MinuteApp.Models;
using MinuteApp.ViewModels;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;

namespace MinuteApp.ViewModels
{
    public class AuthorPageViewModel : ViewModelBase
    {
        public AuthorPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IDeviceService deviceService,
            IUserDialogs userDialogs,
            IEventAggregator eventAggregator,
            Repository repo,
            Services.Logger.ILogger logger) : base(navigationService,
            pageDialogService, deviceService, userDialogs, logger)
        {
            _eventAggregator = eventAggregator;
            _repository = repo;

            // Seeded with one blank Movie so the collection is not empty before GetData clears and
            // refills it.
            ImageCollection = new ObservableCollection<Movie>
            {
                new Movie()
            };

            // The initial state matches BiographyTapped, with the biography tab selected and
            // highlighted.
            BiographyColorBackground = "#FFAA3A";
            FilmographyColorBackground = "#FFFFFF";
            IsBiographyFlag = true;

            // ImageCommand receives the tapped Movie as its parameter, while the two tab commands
            // take none.
            ImageCommand = CommandFactory.GetCommand<Movie>(MovieTapped);
            BiographyCommand = CommandFactory.GetCommand(BiographyTapped);
            FilmographyCommand = CommandFactory.GetCommand(FilmographyTapped);
        }

        private readonly IEventAggregator _eventAggregator;
        private readonly Repository _repository;

        public override async void OnNavigatingTo(INavigationParameters parameters)
        {
            // A fresh Author is created on each navigation. Without an authorId the method returns
            // early, so CurrentItem stays this empty instance and no data is loaded.
            CurrentItem = new Author();

            if (parameters.ContainsKey("authorId"))
            {
                // Guid.Parse throws FormatException if the parameter text is not in a GUID format.
                CurrentItem.Id = Guid.Parse(parameters["authorId"].ToString());
            }
            else
            {
                return;
            }

            await GetData();
        }

        private ObservableCollection<Movie> _ImageCollection;

        public ObservableCollection<Movie> ImageCollection
        {
            get => _ImageCollection;
            set => SetProperty(ref _ImageCollection, value);
        }

        private Movie _CurrentMovie;

        public Movie CurrentMovie
        {
            get => _CurrentMovie;
            set => SetProperty(ref _CurrentMovie, value);
        }

        private Author _CurrentItem;

        public Author CurrentItem
        {
            get => _CurrentItem;
            set => SetProperty(ref _CurrentItem, value);
        }

        private bool _ZeroStateActive;

        public bool ZeroStateActive
        {
            get => _ZeroStateActive;
            set
            {
                // IsUIVisible is derived from this flag, so its change is announced only when
                // SetProperty reports that the value actually changed.
                if (SetProperty(ref _ZeroStateActive, value))
                {
                    OnPropertyChanged(nameof(IsUIVisible));
                }
            }
        }

        private string _BiographyColorBackground;

        public string BiographyColorBackground
        {
            get => _BiographyColorBackground;
            set => SetProperty(ref _BiographyColorBackground, value);
        }

        private string _FilmographyColorBackground;

        public string FilmographyColorBackground
        {
            get => _FilmographyColorBackground;
            set => SetProperty(ref _FilmographyColorBackground, value);
        }

        private bool _IsBiographyFlag;

        public bool IsBiographyFlag
        {
            get => _IsBiographyFlag;
            set => SetProperty(ref _IsBiographyFlag, value);
        }

        public bool IsUIVisible => !IsBusy && !ZeroStateActive;

        public ICommand ImageCommand { get; }

        public ICommand BiographyCommand { get; }

        public ICommand FilmographyCommand { get; }

        private async Task GetData()
        {
            SetIsBusy(true);

            // CurrentItem.Id is read before the await, and CurrentItem is then replaced by the
            // repository result. A null result leaves CurrentItem null and takes the toast branch.
            CurrentItem = await _repository.GetAuthor(CurrentItem.Id);

            if (CurrentItem != null)
            {
                // The same collection instance is cleared and refilled rather than replaced. The
                // event is published after the refill so listeners see the new items.
                ImageCollection.Clear();
                CurrentItem.MovieSeries.ForEach(m => ImageCollection.Add(m));
                _eventAggregator.GetEvent<CarouselDataSourceChanged>().Publish();
            }
            else
            {
                ToastError("The author cannot be found");
            }

            SetIsBusy(false);
        }

        private async Task MovieTapped(Movie itemPressed)
        {
            // Only a tap on the item equal to CurrentMovie goes on to navigate; taps on any other
            // item return without doing anything.
            if (itemPressed != CurrentMovie)
            {
                return;
            }

            var param = new NavigationParameters();

            // The movie is looked up again by CurrentMovie's id instead of passing the tapped
            // instance. If it is not found, a toast is shown and the page stays put.
            Movie movie = await _repository.GetMoviesById(CurrentMovie.Id);

            if (movie != null)
            {
                param.Add("movie", movie);
                await NavigateAsync("MoviePage", param);
            }
            else
            {
                ToastError("The movie cannot be found");
            }
        }

        private void SetIsBusy(bool value)
        {
            IsBusy = value;
        }

        private Task BiographyTapped()
        {
            // The selected tab gets the highlight colour and the other gets white.
            // FilmographyTapped mirrors this exactly.
            IsBiographyFlag = true;
            BiographyColorBackground = "#FFAA3A";
            FilmographyColorBackground = "#FFFFFF";

            return Task.CompletedTask;
        }

        private Task FilmographyTapped()
        {
            IsBiographyFlag = false;
            BiographyColorBackground = "#FFFFFF";
            FilmographyColorBackground = "#FFAA3A";

            return Task.CompletedTask;
        }
    }
}
