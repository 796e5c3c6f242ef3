/*
 * Loads the user's profile and library movies from the repository and exposes them for binding,
 * along with tile sizes and four commands. Init stores the tile sizes, and RefreshData calls
 * GetData until a profile is held, then only GetLibraryData. GetLibraryData turns each movie into
 * a MovieViewModel through CreateMovieModel, which makes it a poster or video tile by list index,
 * then merges the results by Id into the bound MyLibraryMovies collection. Tapping a tile reads
 * the library again and navigates with the matching movie. The other commands navigate to a page,
 * show an alert or open a mail link.
 */
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using MinuteApp.Core;
using System.Windows.Input;
using Acr.UserDialogs;
using MinuteApp.Services.Logger;
using MinuteApp.ViewModels.Views;
using Xamarin.Forms;
using MinuteApp.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MinuteApp.ViewModels.Common
{
    public class MeTabContentViewModel : ViewModelBase
    {
        private readonly Repository _repository;
        /// <summary>
        /// Tile type tags set on each MovieViewModel. CreateMovieModel also compares against
        /// posterItemType to choose the image source.
        /// </summary>
        private const string posterItemType = "Poster";
        private const string videoItemType = "Video";
        private IEventAggregator _eventAggregator;
        private User _myProfile;
        private ObservableCollection<MovieViewModel> _myLibraryMovies;
        private bool _hasLibrary;
        private int _itemPosterHeight;
        private int _itemPosterWidth;
        private int _itemMovieHeight;
        private int _itemMovieWidth;
        private Thickness _itemMargin;
        private ICommand _whyToUpgradeCommand;
        private ICommand _upgradeCommand;
        private ICommand _settingsCommand;
        private ICommand _sendEmailCommand;

        /// <summary>
        /// Commands are built once here. The library collection starts empty rather than null, so
        /// GetLibraryData's SequenceEqual, Remove and Add calls always have a collection to work
        /// on.
        /// </summary>
        public MeTabContentViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IDeviceService deviceService,
            IUserDialogs userDialogs, ILogger logger, IEventAggregator eventAggregator, Repository repo)
            : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _eventAggregator = eventAggregator;
            _repository = repo;

            WhyToUpgradeCommand = CommandFactory.GetCommand(WhyToUpgradeAccount);
            UpgradeCommand = CommandFactory.GetCommand(UpgradeAccount);
            SettingsCommand = CommandFactory.GetCommand(SettingsCommandHandler);
            SendEmailCommand = CommandFactory.GetCommand(SendUsAnEmail);

            MyLibraryMovies = new ObservableCollection<MovieViewModel>();
            HasLibrary = false;
        }

        /// <summary>
        /// Tile sizes are copied into each MovieViewModel when it is created. Movies loaded before
        /// this call keep zero sizes, and a later call does not resize tiles that already exist.
        /// </summary>
        public async void Init(int itemPosterHeight, int itemPosterWidth, int itemMovieHeight, int itemMovieWidth, Thickness itemMargin)
        {
            ItemPosterHeight = itemPosterHeight;
            ItemPosterWidth = itemPosterWidth;
            ItemMovieHeight = itemMovieHeight;
            ItemMovieWidth = itemMovieWidth;
            ItemMargin = itemMargin;
        }

        /// <summary>
        /// Like every setter here, it raises PropertyChanged only when the value differs. Changing
        /// a member of the held User, as GetData does with UserFirstName, does not pass through
        /// this setter.
        /// </summary>
        public User MyProfile
        {
            get => _myProfile;
            set
            {
                if (object.Equals(_myProfile, value)) return;
                _myProfile = value;
                OnPropertyChanged(nameof(MyProfile));
            }
        }

        /// <summary>
        /// Replacing the whole collection notifies bindings, but GetLibraryData keeps the same
        /// instance and changes it in place, so the collection's own change events drive the view.
        /// </summary>
        public ObservableCollection<MovieViewModel> MyLibraryMovies
        {
            get => _myLibraryMovies;
            set
            {
                if (object.Equals(_myLibraryMovies, value)) return;
                _myLibraryMovies = value;
                OnPropertyChanged(nameof(MyLibraryMovies));
            }
        }

        public bool HasLibrary
        {
            get => _hasLibrary;
            set
            {
                if (_hasLibrary == value)
                    return;

                _hasLibrary = value;
                OnPropertyChanged(nameof(HasLibrary));
            }
        }

        public int ItemPosterHeight
        {
            get => _itemPosterHeight;
            set
            {
                if (_itemPosterHeight == value)
                    return;

                _itemPosterHeight = value;
                OnPropertyChanged(nameof(ItemPosterHeight));
            }
        }

        public int ItemPosterWidth
        {
            get => _itemPosterWidth;
            set
            {
                if (_itemPosterWidth == value)
                    return;

                _itemPosterWidth = value;
                OnPropertyChanged(nameof(ItemPosterWidth));
            }
        }

        public int ItemMovieHeight
        {
            get => _itemMovieHeight;
            set
            {
                if (_itemMovieHeight == value)
                    return;

                _itemMovieHeight = value;
                OnPropertyChanged(nameof(ItemMovieHeight));
            }
        }

        public int ItemMovieWidth
        {
            get => _itemMovieWidth;
            set
            {
                if (_itemMovieWidth == value)
                    return;

                _itemMovieWidth = value;
                OnPropertyChanged(nameof(ItemMovieWidth));
            }
        }

        public Thickness ItemMargin
        {
            get => _itemMargin;
            set
            {
                if (_itemMargin == value)
                    return;

                _itemMargin = value;
                OnPropertyChanged(nameof(ItemMargin));
            }
        }

        public ICommand WhyToUpgradeCommand
        {
            get => _whyToUpgradeCommand;
            set
            {
                if (object.Equals(_whyToUpgradeCommand, value)) return;
                _whyToUpgradeCommand = value;
                OnPropertyChanged(nameof(WhyToUpgradeCommand));
            }
        }

        public ICommand UpgradeCommand
        {
            get => _upgradeCommand;
            set
            {
                if (object.Equals(_upgradeCommand, value)) return;
                _upgradeCommand = value;
                OnPropertyChanged(nameof(UpgradeCommand));
            }
        }

        public ICommand SettingsCommand
        {
            get => _settingsCommand;
            set
            {
                if (object.Equals(_settingsCommand, value)) return;
                _settingsCommand = value;
                OnPropertyChanged(nameof(SettingsCommand));
            }
        }

        public ICommand SendEmailCommand
        {
            get => _sendEmailCommand;
            set
            {
                if (object.Equals(_sendEmailCommand, value)) return;
                _sendEmailCommand = value;
                OnPropertyChanged(nameof(SendEmailCommand));
            }
        }

        private async Task WhyToUpgradeAccount()
        {
            await NavigateAsync("UpgradePage");
        }

        private async Task UpgradeAccount()
        {
            await _userDialogs.AlertAsync("Premium account is coming soon. Stay tuned!", "Upgrade Account", "Ok");
        }

        private async Task SettingsCommandHandler()
        {
            await NavigateAsync("SettingsPage");
        }

        private Task SendUsAnEmail()
        {
            // Opens a mailto URI for the platform to handle. The Task is returned only because
            // CommandFactory wraps Task-returning handlers.
            Device.OpenUri(new Uri($"mailto:{Settings.ContactUsEmailAddress}"));
            return Task.CompletedTask;
        }

        private async Task GetData()
        {
            // Guest sessions get a local placeholder profile and never reach GetLibraryData here.
            IsBusy = true;
            if (Settings.Current.IsGuest)
            {
                MyProfile = new User();
                MyProfile.UserFirstName = "Guest";
            }
            else
            {
                var user = await _repository.GetProfile(ClaimsHelper.GetUserId());

                // On a failed profile fetch MyProfile keeps its old value, possibly null, so the
                // next RefreshData tries GetData again.
                if (user == null)
                {
                    IsBusy = false;
                    return;
                }

                MyProfile = user;

                // A stored profile whose last name is "Guest" and whose first name is empty is
                // shown with the first name "Guest" as well.
                if (user.UserLastName == "Guest" && string.IsNullOrEmpty(user.UserFirstName))
                {
                    MyProfile.UserFirstName = "Guest";
                }

                await GetLibraryData();
            }
            IsBusy = false;
        }

        private MovieViewModel CreateMovieModel(Movie m, int index)
        {
            // The index is the movie's position in the repository result. Indices 1, 7, 17, 31 and
            // so on become video tiles, and all others become posters.
            var type = IsVideoTileIndex(index) ? videoItemType : posterItemType;
            var model = MovieViewModel.ToMovieModel(m);
            model.Type = type;
            // Poster tiles use the movie's poster URL. Video tiles use the first episode's film
            // still, and get null when there are no episodes.
            model.Image = type == posterItemType ? m.PosterBlobUrl : m.Episodes?.FirstOrDefault()?.FilmStillBlobUrl;
            model.ItemPosterHeight = ItemPosterHeight;
            model.ItemPosterWidth = ItemPosterWidth;
            model.ItemMovieHeight = ItemMovieHeight;
            model.ItemMovieWidth = ItemMovieWidth;
            model.ItemMargin = ItemMargin;
            // Uses the same index test as the type, so video tiles open the player and poster
            // tiles open the movie page.
            model.TapCommand = IsVideoTileIndex(index) ? CommandFactory.GetCommand<MovieViewModel>(OpenVideoPage) : CommandFactory.GetCommand<MovieViewModel>(OpenMoviePage); 
            return model;
        }

        private async Task OpenMoviePage(MovieViewModel itemPressed)
        {
            // The tapped tile carries only an Id, so the full Movie is looked up in a fresh
            // library read. When nothing matches, the tap does nothing.
            var movie = (await _repository.GetLibraryMovies())?.ToList()
                                        ?.FirstOrDefault(m => m.Id == itemPressed.Id);
            if (movie != null)
            {
                var parameters = new NavigationParameters();
                // The same three parameters are sent as in OpenVideoPage. The pages differ only by
                // route.
                parameters.Add("local", true);
                parameters.Add("movie", movie);
                parameters.Add("videoType", "video/mp4");
                await NavigateAsync("MoviePage", parameters);
            }
        }

        private async Task OpenVideoPage(MovieViewModel itemPressed)
        {
            var movie = (await _repository.GetLibraryMovies())?.ToList()
                                        ?.FirstOrDefault(m => m.Id == itemPressed.Id);
            if (movie != null)
            {
                var parameters = new NavigationParameters();
                parameters.Add("local", true);
                parameters.Add("movie", movie);
                parameters.Add("videoType", "video/mp4");
                await NavigateAsync("VideoPlayerPage", parameters);
            }
        }

        private bool IsVideoTileIndex(int x)
        {
            // This is true when 8(x+1) is a perfect square, that is when x + 1 = 2k². For example,
            // x = 1 gives sqrt(16) = 4, so the tile is a video, while x = 2 gives sqrt(24) ≈ 4.9,
            // so it is a poster.
            return Math.Sqrt(8 * (x + 1)) == (Int32)Math.Sqrt(8 * (x + 1));
        }

        private async Task GetLibraryData()
        {
            var movies = await _repository.GetLibraryMovies();

            // A null or empty result only clears HasLibrary. Items already in MyLibraryMovies are
            // left as they are.
            if (movies?.ToList() == null || !movies.Any())
            {
                HasLibrary = false;
            }
            else
            {

                var libraryMovies = new List<MovieViewModel>();
                // Every movie gets a new model with its current index, but only models whose Id is
                // new to the collection are kept by the merge below.
                movies.ToList().ForEach(m =>
                {
                    libraryMovies.Add(CreateMovieModel(m, movies.IndexOf(m)));
                });

                // If the Ids match in the same order, the bound collection is left alone, so the
                // view does not redraw.
                if (libraryMovies.Select(m => m.Id).SequenceEqual(MyLibraryMovies.Select(m => m.Id)))
                {
                    //they equal, do nothing
                }
                else
                {
                    // The removals are copied to a list first, because removing items while
                    // enumerating the lazy Where over the same collection would throw. For
                    // example, with current [A,B,C] and new [B,D], A and C are removed, leaving
                    // [B].
                    foreach (var m in new List<MovieViewModel>(MyLibraryMovies.Where(m => !libraryMovies.Any(lm => lm.Id == m.Id))))
                    {
                        MyLibraryMovies.Remove(m);
                    }

                    // New Ids are appended at the end, so [B] becomes [B,D]. Kept items are not
                    // reordered and keep the type and command they were built with, even if their
                    // index has since changed.
                    foreach (var m in libraryMovies)
                    {
                        if (MyLibraryMovies.FirstOrDefault(lm => lm.Id == m.Id) == null)
                        {
                            MyLibraryMovies.Add(m);
                        }
                    };
                }

                HasLibrary = true;
            }
        }

        /// <summary>
        /// Once any profile is held, guest placeholder included, later refreshes reload only the
        /// library and never re-fetch the profile.
        /// </summary>
        public async Task RefreshData()
        {
            //If Myprofile is null, there's been an error. Try again
            if (MyProfile == null)
            {
                await GetData();
            }
            else
            {
                await GetLibraryData();
            }
        }

    }
}
