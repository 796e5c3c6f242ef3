/*
 * Drives the movie details page: it receives a Movie on navigation, matches it with the copy
 * stored in the library repository, and exposes commands to download, play, delete and open the
 * author page. A downloaded movie is tracked through two fields. _cachedMovieModel is the library
 * copy, and CachedMovieFile is the download file bound to the page. Download creates both and
 * subscribes CachedMovieFile_PropertyChanged, which rewrites the stored episode paths once the
 * file reaches SAVED. Play and ExecuteDelete then rely on that library copy, and _local records
 * whether the page is working from the library rather than the online model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MinuteApp.Core;
using MinuteApp.Events;
using MinuteApp.Models;
using MinuteApp.Services.Caching;
using MinuteApp.Services.DownloadManager;
using MinuteApp.Services.Logger;
using Plugin.Connectivity;
using Plugin.Toasts;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;

namespace MinuteApp.ViewModels
{
    /// <summary>
    /// Binds its state to the page through OnPropertyChanged from ViewModelBase; only the first
    /// episode of a movie is ever downloaded, played locally or deleted.
    /// </summary>
    public class MoviePageViewModel : ViewModelBase
    {
        private readonly IDownloadManager _downloadManager;
        private readonly IToastNotificator _toastNotificator;
        private readonly IPathProvider _pathProvider;
        private readonly Repository _repository;
        private readonly IEventAggregator _eventAggregator;
        private Movie _movieModel;
        /// <summary>
        /// Backing field of CachedMovieFile; Play reads it directly to decide whether a local
        /// download is still in progress.
        /// </summary>
        private IDownloadFile _cachedMovieFile;
        /// <summary>
        /// Library copy of the current movie; null when the movie is not in the library or has just
        /// been deleted.
        /// </summary>
        private Movie _cachedMovieModel;
        /// <summary>
        /// Set when the page was opened with a "local" parameter or after a download starts; it is
        /// never reset to false within this class.
        /// </summary>
        private bool _local;
        private string _videoType;

        public MoviePageViewModel(IEventAggregator eventAggregator, INavigationService navigationService, IPageDialogService pageDialogService, IDeviceService deviceService, IDownloadManager downloadManager, IToastNotificator toastNotificator, IPathProvider pathProvider, Repository repository, ILogger logger, IUserDialogs userDialogs) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _downloadManager = downloadManager;
            _toastNotificator = toastNotificator;
            _pathProvider = pathProvider;
            _repository = repository;
            _eventAggregator = eventAggregator;
            DownloadCommand = CommandFactory.GetCommand(Download);
            PlayCommand = CommandFactory.GetCommand(Play);
            AuthorCommand = CommandFactory.GetCommand(OpenAuthorPage, CanExecuteAuthorCommand);
            DeleteCommand = CommandFactory.GetCommand(ExecuteDelete);
            
            // Gives the bindings a non-null file object before navigation supplies a real one.
            CachedMovieFile = new MockDownloadFile();
            
        }

        /// <summary>
        /// Runs when the subscribed download file raises PropertyChanged; only a Status change to
        /// SAVED does anything.
        /// </summary>
        private async void CachedMovieFile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IDownloadFile.Status))
            {
                if ((sender as IDownloadFile)?.Status == DownloadFileStatus.SAVED)
                {
                   // The metric is logged on a background task and is not awaited, so the path
                   // update below does not wait for it.
                   Task.Run(() =>
                    {
                        LogMetricForDownloadedVideo();
                    });

                    // The paths are copied only when the file reports a LocalPath; the library
                    // entry then points its first episode's video and film still at the downloaded
                    // files.
                    if (!string.IsNullOrEmpty((sender as IDownloadFile)?.LocalPath))
                    {
                        _cachedMovieModel.Episodes.First().BlobUrl = (sender as IDownloadFile).LocalPath;
                        _cachedMovieModel.Episodes.First().FilmStillBlobUrl = (sender as IDownloadFile).LocalFilmStillPath;
                        await CacheManager.UpsertMovie(_cachedMovieModel);
                    }

                    // Unsubscribes the saved file after its first SAVED status so the upsert runs
                    // once per download.
                    ((IDownloadFile)sender).PropertyChanged -= CachedMovieFile_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Without a "movie" parameter the page keeps its previous state. The presence of "local"
        /// alone sets the flag, whatever value it carries.
        /// </summary>
        public override async void OnNavigatingTo(INavigationParameters parameters)
        {
            if (!parameters.ContainsKey("movie"))
            {
                return;
            }

            if (parameters.ContainsKey("local"))
            {
                _local = true;
            }

            if (parameters.ContainsKey("videoType"))
            {
                _videoType = parameters["videoType"].ToString();
            }

            MovieModel = parameters["movie"] as Movie;

            if (MovieModel != null)
            {
                // Finds the library entry by Id, so the model passed in and the stored copy may be
                // different objects for the same movie.
                var movies = await _repository.GetLibraryMovies();
                var cachedModel = movies?.ToList().FirstOrDefault(m => m.Id == MovieModel.Id);

                _cachedMovieModel = cachedModel;
                if (cachedModel != null && cachedModel.Episodes.Any())
                {
                    var episode = cachedModel.Episodes.First();
                    if(episode.DownloadFile != null)
                    {
                        CachedMovieFile = episode.DownloadFile;
                    }
                    else
                    {
                        // A library entry whose episode has no download file is shown as already
                        // SAVED, so the page treats it as downloaded.
                        CachedMovieFile = new MockDownloadFile { Status = DownloadFileStatus.SAVED };
                    }
                    
                }
            }
        }

        public Movie MovieModel
        {
            get => _movieModel;
            set
            {
                if (Equals(_movieModel, value))
                {
                    return;
                }
                _movieModel = value;
                OnPropertyChanged();
            }
        }

        public IDownloadFile CachedMovieFile
        {
            get => _cachedMovieFile;
            set
            {
                if (Equals(_cachedMovieFile, value))
                {
                    return;
                }
                _cachedMovieFile = value;
                OnPropertyChanged();
            }
        }
        
        public ICommand DownloadCommand { get; }
        public ICommand PlayCommand { get; }
        public ICommand AuthorCommand { get; }
        public ICommand DeleteCommand { get; }

        /// <summary>
        /// Asks for confirmation before checking that a library copy exists. With no copy it shows
        /// an error whatever the answer was; with a copy and "No" it does nothing.
        /// </summary>
        private async Task ExecuteDelete()
        {
            try
            {

                var result =
                    await _userDialogs.ConfirmAsync("Are you sure you would like to delete?", "Delete Movie", "Yes", "No");
                if (_cachedMovieModel == null)
                {
                    ToastError("This movie doesn't exist in memory");
                    return;
                }

                if (result)
                {

                    // Files are deleted before the repository entry is removed, so a failure here
                    // leaves the library entry in place and lands in the catch block.
                    await FileHelper.DeleteCachedVideoFiles(_cachedMovieModel);

                    await _repository.RemoveLibraryMovies(_cachedMovieModel);
                    if (Settings.Current.PushNotification)
                    {
                        var deleted = LocalNotificationHelper.GetMovieDeleted(_cachedMovieModel.Name);
                        Task.Run(() => _toastNotificator.Notify(deleted));
                    }
                    
                    // Resets the page to the not-downloaded state and detaches the download file
                    // from both the displayed model and the library copy.
                    CachedMovieFile = new MockDownloadFile();
                    var episode = MovieModel.Episodes.FirstOrDefault();
                    if (episode != null)
                    {
                        episode.DownloadFile = null;
                    }
                    var episodeLocal = _cachedMovieModel.Episodes.FirstOrDefault();
                    if (episodeLocal != null)
                    {
                        episodeLocal.DownloadFile = null;
                    }

                    _cachedMovieModel = null;
                    // Only pages opened from the library, or after a download, navigate back once
                    // their movie is gone.
                    if (_local)
                    {
                        await GoBackAsync();
                    }


                }

            }
            catch (Exception e)
            {
                // Any exception, including one from the dialog, is logged and reported with the
                // same file-not-found toast.
                _logger.Error(e, "DeleteVideo");
                Console.WriteLine(e);
                ToastError("The video file could not be found.");
            }

        }

        /// <summary>
        /// The checks run in a fixed order: missing model, guest user, no connection, then missing
        /// episode or download URL. Only the first check that fails acts.
        /// </summary>
        private async Task Download()
        {
            if(MovieModel == null)
            {
                return;
            }

            if (Settings.Current.IsGuest)
            {
                bool goToLogin = await _userDialogs.ConfirmAsync("Please login to download a video.", "Download", "Login Page", "Cancel");
                if (goToLogin)
                {
                    // Guests are sent to login by publishing LoginEvent(true); the download is not
                    // resumed afterwards.
                    _eventAggregator.GetEvent<LoginEvent>().Publish(true);
                }
                return;
            }

            if (!CrossConnectivity.Current.IsConnected)
            {
                ToastNoInternet();
                return;
            }

            if(MovieModel.Episodes == null || !MovieModel.Episodes.Any() || string.IsNullOrEmpty(MovieModel.Episodes.First().DownloadUrl))
            {
                ToastError("The video file for this movie could not be found");
                return;
            }

            if (Settings.Current.PushNotification)
            {
                Task.Run(() => _toastNotificator.Notify(LocalNotificationHelper.GetDownloadStarted(MovieModel.Name)));
            }

            // The download works on a copy, so the library entry and its download file are
            // attached to the copy rather than to the displayed MovieModel.
            var copyOfMovie = ModelHelper.CreateCopy(MovieModel);

            var episode = copyOfMovie.Episodes.First();
            var file = _downloadManager.CreateDownloadFile(episode.DownloadUrl, copyOfMovie, _repository);
            CachedMovieFile = file;
            // The subscription is removed again by the handler once the file reaches SAVED.
            CachedMovieFile.PropertyChanged += CachedMovieFile_PropertyChanged;
            episode.DownloadFile = file;
            episode.DateDownloaded = DateTime.Now;
            // The film still is downloaded and its path is stored on the file before the copy is
            // first written to the library.
            file.LocalFilmStillPath = await SimpleDownloadClient.DownloadMoviePictures(_pathProvider, copyOfMovie, _logger);
            await _repository.AddOrUpdateLibraryMovies(copyOfMovie);
            _downloadManager.Start(file, true);
            await _repository.AddOrUpdateLibraryMovies(copyOfMovie);
            // From here on, Play and ExecuteDelete use this copy and the library path.
            _cachedMovieModel = copyOfMovie;
            _local = true;

        }

        /// <summary>
        /// For a library movie, the model is reloaded from the repository. Playback is refused
        /// until the first episode is local and the tracked file is SAVED.
        /// </summary>
        private async Task Play()
        {
            if(MovieModel == null)
            {
                return;
            }

            if (_local)
            {
                var movies = await _repository.GetLibraryMovies();
                // Replaces MovieModel with the stored copy; if the movie is no longer in the
                // library this becomes null and the toast below is shown.
                MovieModel = movies?.ToList().FirstOrDefault(m => m.Id == MovieModel.Id);
                if (MovieModel == null || !MovieModel.Episodes.Any() || !MovieModel.Episodes.First().IsLocal())
                {
                    ToastError("Video is downloading. Please press play again once video has finished downloading.");
                    return;
                }
            }

            if (_local && _cachedMovieFile != null && _cachedMovieFile.Status != DownloadFileStatus.SAVED)
            {
                ToastError("Video is downloading. Please press play again once video has finished downloading");
                return;
            }

            // A fully local copy can play offline; otherwise a connection is required.
            if (!UseLocal() && !CrossConnectivity.Current.IsConnected)
            {
                ToastNoInternet();
                return;
            }

            if(MovieModel.Episodes == null || !MovieModel.Episodes.Any())
            {
                ToastError("The video file for this movie could not be found");
                return;
            }

            // Plays the library copy when it is local, so the player gets the rewritten local
            // paths instead of the download URLs.
            var movie = UseLocal() ? _cachedMovieModel : MovieModel;
            var param = new NavigationParameters
            {
                { "movie", movie}
            };

            await NavigateAsync("VideoPlayerPage", param);

        }

        private bool UseLocal()
        {
            return _cachedMovieModel != null && _cachedMovieModel.IsLocal();
        }

        private async Task OpenAuthorPage()
        {
            var param = new NavigationParameters
            {
                { "authorId", MovieModel.AuthorId}
            };

            await NavigateAsync("AuthorPage", param);
        }

        /// <summary>
        /// Shows the no-internet toast as a side effect each time the command's availability is
        /// queried while offline.
        /// </summary>
        private bool CanExecuteAuthorCommand()
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                ToastNoInternet();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads MovieModel's name at the time the background task runs.
        /// </summary>
        private void LogMetricForDownloadedVideo()
        {
            _logger.TrackMetric("movie downloaded", new Dictionary<string,string>{
                        {"movieName", MovieModel.Name}});
        }
    }
}
