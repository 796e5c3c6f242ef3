/*
 * Drives a web-based player for the first episode of a movie passed in navigation. On arrival it
 * reads the saved playback position from the async cache under "{episodeId}/CurrentTime". A saved
 * position shows a resume prompt, whose Resume or Start Over command builds the player HTML; with
 * no saved position the HTML is built at once. The page then passes player JSON messages to
 * PlayerEvent, which keeps the cached position current, clears it near the end of the video and
 * handles errors. Back, or reaching near the end, logs one "video played" metric per view model.
 */
namespace MinuteApp.ViewModels
{
    using Acr.UserDialogs;
    using MinuteApp.Core;
    using MinuteApp.Events;
    using MinuteApp.Models;
    using MinuteApp.Services.Caching;
    using MinuteApp.Services.Logger;
    using MvvmHelpers;
    using Newtonsoft.Json;
    using Prism.Events;
    using Prism.Navigation;
    using Prism.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;

    internal class VideoPlayerPageViewModel : ViewModelBase
    {
        /// <summary>
        /// This is the fraction of the duration after which the video counts as watched. For a 600
        /// s video, any time update past 510 s clears the saved position.
        /// </summary>
        private const double fullyWatchedFactor = 0.85d;
        private readonly Repository _repository;
        private Episode _episode;
        private Movie _movie;
        /// <summary>
        /// Holds the saved position in whole seconds. It is used as the resume point in the player
        /// HTML and is reread before the watched percentage is logged.
        /// </summary>
        private int _currentTime;
        private readonly IEventAggregator _eventAggregator;
        private readonly IAsyncCacheProvider _cacheProvider;
        /// <summary>
        /// Set after the first metric is logged, so any later call to TrackMetricsForVideoPlayed
        /// does nothing.
        /// </summary>
        private bool hasPlayedBeenLogged = false;
        /// <summary>
        /// The last saved-position write or removal; each one starts after the one before it.
        /// </summary>
        private Task _positionWrite = Task.CompletedTask;

        public VideoPlayerPageViewModel(INavigationService navigationService, 
                                         IPageDialogService pageDialogService, 
                                         IUserDialogs userDialogs,
                                         Repository repository, 
                                         ILogger logger, 
                                         IEventAggregator eventAggregator,
                                         IDeviceService deviceService,
                                         IAsyncCacheProvider cacheProvider) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _repository = repository;
            _eventAggregator = eventAggregator;
            _cacheProvider = cacheProvider;


            BackCommand = CommandFactory.GetCommand(ExecuteBack);
            ResumeCommand = CommandFactory.GetCommand(ExecuteResume);
            StartOverCommand = CommandFactory.GetCommand(ExecuteStartOver);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without a Movie parameter the method returns before anything is set, so SourceHtml
            // stays unset and no player loads.
            if (!parameters.ContainsKey("movie"))
            {
                return;
            }

            var movie = parameters["movie"] as Movie;
            if (movie == null)
            {
                return;
            }

            _movie = movie;

            // Only the first episode is played. A movie with no episodes gets an error toast and
            // no player.
            _episode = movie.Episodes.FirstOrDefault();
            if (_episode == null)
            {
                ToastError("There was a problem retrieving the video. Please try again later.");
                return;
            }

            // HandleTimeUpdate, ExecuteStartOver and TrackMetricsForVideoPlayed all use this same
            // key: they write it, remove it and reread it.
            _currentTime = await _cacheProvider.GetAsync<int>($"{_episode.Id}/CurrentTime");

            if (_currentTime > 0)
            {
                // Example: a 10-minute runtime with 90 cached seconds gives a RemainingTime of
                // 8:30. The player is not loaded here; it waits for Resume or Start Over.
                RemainingTime = movie.Runtime - new TimeSpan(0, 0, _currentTime);
                ResumeIsVisible = true;
            }
            else
                await SetupBrowser(_currentTime);
        }

        private bool resumeIsVisible;
        public bool ResumeIsVisible
        {
            get { return resumeIsVisible; }
            set
            {
                if (resumeIsVisible == value)
                    return;

                resumeIsVisible = value;
                OnPropertyChanged();
            }
        }

        private string sourceHtml;
        public string SourceHtml
        {
            get => sourceHtml;
            set
            {
                if (string.Equals(sourceHtml, value, StringComparison.Ordinal))
                    return;

                sourceHtml = value;
                OnPropertyChanged();
            }
        }

        public bool HasNavigationBar
        {
            get
            {
                // iOS shows a navigation bar; Android and every other platform do not.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return false;
                    case Device.iOS:
                        return true;
                    default:
                        return false;
                }
            }
        }

        private TimeSpan remainingTime;
        public TimeSpan RemainingTime
        {
            get { return remainingTime; }
            set
            {
                if (TimeSpan.Equals(remainingTime, value))
                    return;

                remainingTime = value;
                OnPropertyChanged();
            }
        }

        public ICommand BackCommand { get; }

        public ICommand ResumeCommand { get; }

        public ICommand StartOverCommand { get; }

        public void PlayerEvent(string value)
        {
            try
            {
                // Any exception thrown while parsing or handling a message synchronously is caught
                // below, logged and written to the console. "progress" and "timeupdate" both
                // update the position, and other event types are ignored.
                var model = JsonConvert.DeserializeObject<PlayerEvent>(value);

                switch (model.Type)
                {
                    case "progress":
                    case "timeupdate":

                        HandleTimeUpdate(model);

                        break;
                    case "error":
                        // The error handler runs on a thread-pool task and is not awaited. It
                        // moves its own UI work back to the main thread.
                        Task.Run(() => HandlePlayerError(model.Error.ToString(), model.Error.Code));
                        break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PlayerEvent");
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Once this is true it stays true for this view model, so the network dialog appears at
        /// most once.
        /// </summary>
        private bool _networkErrorDisplayed;

        private async Task HandlePlayerError(string modelError, int errorCode)
        {
            // A network error shows a dialog with only an OK button (the cancel text is empty) and
            // navigates back once the dialog is dismissed. Any other error code is logged and
            // shown as a toast, and the player stays open.
            if (errorCode == (int)ErrorCodes.Network)
            {
                if (!_networkErrorDisplayed)
                {
                    _networkErrorDisplayed = true;
                    var confirmConfig = new ConfirmConfig()
                        .SetOkText("Ok")
                        .SetCancelText("")
                        .SetMessage("No internet connection detected. Please connect to a Wi-Fi or enable Mobile data.");

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _userDialogs.ConfirmAsync(confirmConfig);
                        await ExecuteBack();
                    });
                }
            }
            else
            {
                _logger.Error(modelError, "HandlePlayerError");
                ToastError("There was an error playing the video. Please try again later.");
            }
        }

        private void HandleTimeUpdate(PlayerEvent model)
        {
            // Example: Duration 600 and CurrentTime 520 gives 510 < 520, so the saved position is
            // removed and the video is logged as fully watched. At 500 the position 500 is stored
            // instead. The int cast drops fractions, so 123.9 is stored as 123.
            if (model.Duration * fullyWatchedFactor < model.CurrentTime)
            {
                // Cache writes are fire-and-forget, but run one after another in the order of the
                // updates, so a late position write cannot follow the removal.
                _positionWrite = _positionWrite.ContinueWith(_ => _cacheProvider.RemoveAsync($"{_episode.Id}/CurrentTime"), TaskScheduler.Default).Unwrap();

                TrackMetricsForVideoPlayed(true);
            }
            else
            {
                _positionWrite = _positionWrite.ContinueWith(_ => _cacheProvider.SetAsync($"{_episode.Id}/CurrentTime", (int)model.CurrentTime), TaskScheduler.Default).Unwrap();
            }
        }

        private async Task ExecuteStartOver()
        {
            // Reset before the cache removal so the HTML below is built with a resume point of 0.
            _currentTime = 0;
            if (_episode != null)
            {
                await _cacheProvider.RemoveAsync($"{_episode.Id}/CurrentTime");
            }

            // Without BlobUrl the player is not built, and the resume prompt stays visible.
            if (string.IsNullOrEmpty(_episode.BlobUrl))
            {
                ToastError("The video is missing some files");
            }
            else
            {
                await SetupBrowser(_currentTime);
                ResumeIsVisible = false;
            }
        }

        private async Task ExecuteResume()
        {
            if (string.IsNullOrEmpty(_episode.BlobUrl))
            {
                ToastError("The video is missing some files");
            }
            else
            {
                // Resumes from the position read in OnNavigatedTo.
                await SetupBrowser(_currentTime);
                ResumeIsVisible = false;
            }
        }

        public async Task ExecuteBack()
        {
            // The metric is logged before navigating, so leaving early reports the last cached
            // position as the watched share.
            TrackMetricsForVideoPlayed();

            // The event is published before navigating back. On iOS the orientation is forced to
            // portrait only after GoBackAsync completes.
            _eventAggregator.GetEvent<iOSNavigationChanged>().Publish();
            await GoBackAsync();
            if (Device.RuntimePlatform == Device.iOS)
            {
                DependencyService.Get<IOrientationHandler>().ForcePortrait();
            }
        }


        private async Task SetupBrowser(int seconds)
        {

            // The player template comes from App.GetPlayerCode, and its placeholders are filled in
            // below.
            var playerCode = await App.GetPlayerCode();
            SourceHtml = InsertEpisodeDetails(playerCode, seconds);
        }

        private string InsertEpisodeDetails(string text, int seconds)
        {
            // Both the video URL and the film-still URL are switched from http to https.
            var videoSource = _episode.BlobUrl.Replace("http://", "https://");
            var filmStill = _episode.FilmStillBlobUrl.Replace("http://", "https://");
            // Local episodes are played as MP4. Others are treated as HLS: for example,
            // ".../video" becomes ".../video(format=m3u8-aapl).m3u8".
            var videoType = _episode.IsLocal() ? "video/mp4" : "application/x-mpegurl";

            if (videoType == "application/x-mpegurl")
                text = text.Replace("-<VideoSource>-", $"{videoSource}(format=m3u8-aapl).m3u8");
            else
                text = text.Replace("-<VideoSource>-", $"{videoSource}");

            text = text.Replace("-<FilmStill>-", $"{filmStill}");
            text = text.Replace("-<VideoType>-", $"{videoType}");
            // The placeholder is replaced together with its surrounding quotes, so the template
            // receives a bare number such as 90 rather than a string.
            text = text.Replace("\"-<ResumeSeconds>-\"", $"{seconds}");
            return text;
        }


        /// <summary>
        /// Async void: the cache read finishes after the caller has already moved on, for example
        /// after Back has begun navigating. Without an episode nothing was played, so nothing is
        /// logged.
        /// </summary>
        async void TrackMetricsForVideoPlayed(bool hasVideoEnded = false)
        {
            if (!hasPlayedBeenLogged && _episode != null)
            {
                if (hasVideoEnded)
                {
                    _logger.TrackMetric("video played", new Dictionary<string, string>
                    {
                        { "movieName", _movie.Name },
                        { "watched", "100" }
                    });
                }
                else
                {
                    _currentTime = await _cacheProvider.GetAsync<int>($"{_episode.Id}/CurrentTime");
                    // Example: 270 cached seconds over a 900-second runtime gives 30, logged as
                    // "30". 100 seconds over 300 gives 33.33 after rounding to two places.
                    var watchedPercentage = _currentTime * 100 / _movie.Runtime.TotalSeconds;
                    _logger.TrackMetric("video played", new Dictionary<string, string>
                    {
                        { "movieName", _movie.Name },
                        { "watched", Math.Round(watchedPercentage, 2).ToString() }
                    });
                }

                hasPlayedBeenLogged = true;
            }
        }
    }
}
