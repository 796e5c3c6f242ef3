/*
 * Builds the home screen: three tab view models are created and sized from the screen dimensions
 * and platform, and each is bound to its own content view in Pages, which Position indexes.
 * Connectivity is read once at construction and then tracked through a static event. Going offline
 * forces the Me tab and keeps Discover from being tapped, and reconnecting re-sizes Today and
 * Discover. Tab data loads only when PositionChangedCommand runs, so the constructor must assign
 * that command before SetInitialPage, which may execute it directly. Destroy detaches the static
 * connectivity handler that the constructor attaches.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MinuteApp.Core;
using MinuteApp.Services;
using MinuteApp.ViewModels.Common;
using MinuteApp.Views.Common;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MinuteApp.ViewModels
{
    /// <summary>
    /// Home screen with three tabs in Pages order: Me (0), Today (1), Discover (2). Position
    /// indexes Pages, and every literal position below relies on this order.
    /// </summary>
    public class HomePageViewModel : ViewModelBase
    {
        public HomePageViewModel(INavigationService navigationService,
            Services.Logger.ILogger logger,
            IPageDialogService pageDialogService,
            IDeviceService deviceService,
            IUserDialogs userDialogs,
            IEventAggregator eventAggregator,
            Repository repo)
            : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _eventAggregator = eventAggregator;

            // Item sizes are derived from the screen. With ScreenHeight 900 and ScreenWidth 400,
            // Me gets 300, 180 on iOS (400 / 2 - 20) or 200 elsewhere (2 * 300 / 3), then 300 and
            // 400 (4 * 300 / 3). Today gets 675 (3 * 900 / 4) and 380.
            if (Device.RuntimePlatform == Device.iOS)
            {
                MeContent = new MeTabContentViewModel(navigationService, pageDialogService,
                    deviceService, userDialogs, logger, eventAggregator, repo);
                // The arguments are the item height, item width, a second height, a second width
                // derived from it, and the margin thickness. The third argument repeats the first.
                MeContent.Init(App.ScreenHeight / 3, App.ScreenWidth / 2 - 20, App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3,
                    new Thickness(0, 0, 12, 8));

                TodayContent = new TodayTabContentViewModel(navigationService, logger, pageDialogService, deviceService,
                    userDialogs, eventAggregator, repo);
                // Today passes 0 for both of its second pair of sizes, where Me and Discover pass
                // the height and its 4/3 value.
                TodayContent.Init(3 * (App.ScreenHeight / 4), App.ScreenWidth - 20, 0, 0, new Thickness(0, 0, 16, 16));

                DiscoverContent = new DiscoverTabContentViewModel(navigationService, logger, pageDialogService, deviceService,
                    userDialogs, eventAggregator, repo);
                // Discover takes a third size pair that repeats the second. With ScreenHeight 900
                // and ScreenWidth 400 on iOS, it gets 300, 180, 300, 400, 300, 400.
                DiscoverContent.Init(App.ScreenHeight / 3, App.ScreenWidth / 2 - 20,
                    App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3, App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3,
                    new Thickness(0, 0, 12, 8));
            }
            else
            {
                MeContent = new MeTabContentViewModel(navigationService, pageDialogService,
                    deviceService, userDialogs, logger, eventAggregator, repo);

                // Off iOS, the item width comes from the screen height rather than the width. With
                // ScreenHeight 900 it is 2 * 300 / 3 = 200 on any screen width.
                MeContent.Init(App.ScreenHeight / 3, 2 * (App.ScreenHeight / 3) / 3, App.ScreenHeight / 3,
                    4 * (App.ScreenHeight / 3) / 3, new Thickness(0, 0, 12, 8));

                TodayContent = new TodayTabContentViewModel(navigationService, logger, pageDialogService, deviceService,
                    userDialogs, eventAggregator, repo);
                TodayContent.Init(3 * (App.ScreenHeight / 4), App.ScreenWidth - 20, 0, 0,
                     new Thickness(0, 0, 16, 16));

                DiscoverContent = new DiscoverTabContentViewModel(navigationService, logger, pageDialogService,
                    deviceService, userDialogs, eventAggregator, repo);
                DiscoverContent.Init(App.ScreenHeight / 3, 2 * (App.ScreenHeight / 3) / 3, App.ScreenHeight / 3,
                    4 * (App.ScreenHeight / 3) / 3, App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3,
                    new Thickness(0, 0, 12, 8));
            }

            // Must be set before SetInitialPage, which reads it. The handler then keeps it
            // current.
            IsOfflineMode = !CrossConnectivity.Current.IsConnected;
            // The event is static, so this subscription holds a reference to the instance until
            // Destroy removes the handler. Without that, a discarded home page would keep reacting
            // to connectivity changes.
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;

            // This order defines the positions used by TapMeCommand, TapDiscoverCommand,
            // SetInitialPage and PositionChangedCommandHandler.
            Pages = new ObservableCollection<ContentView>
            {
                new MeTabContentView(_eventAggregator)
                {
                    // Each view gets its own view model instance, so the sizes passed to Init
                    // above reach only the view bound to that instance.
                    BindingContext = MeContent
                },
                new TodayTabContentView(_eventAggregator)
                {
                    BindingContext = TodayContent
                },
                new DiscoverTabContentView(_eventAggregator)
                {
                    BindingContext = DiscoverContent
                }
            };

            TapMeCommand = CommandFactory.GetCommand(() =>
            {
                // Setting Position alone loads no data. Me refreshes only when
                // PositionChangedCommand runs.
                Position = 0;
                return Task.CompletedTask;
            });

            // Discover cannot be selected by tap while offline.
            TapDiscoverCommand = CommandFactory.GetCommand(() =>
            {
                // Position 2 is Discover in the Pages order.
                Position = 2;
                return Task.CompletedTask;
            }, () => !IsOfflineMode);

            // This must be assigned before SetInitialPage runs. Offline, SetInitialPage calls
            // Execute on this command, and it would still be null otherwise.
            PositionChangedCommand = CommandFactory.GetCommand(PositionChangedCommandHandler);

            SetInitialPage();

            LogMetricForCurrentUser();
        }

        private readonly IEventAggregator _eventAggregator;

        private ObservableCollection<ContentView> _Pages;

        public ObservableCollection<ContentView> Pages
        {
            get => _Pages;
            set => SetProperty(ref _Pages, value);
        }

        private int _Position;

        public int Position
        {
            get => _Position;
            set => SetProperty(ref _Position, value);
        }

        private bool _IsOfflineMode;

        public bool IsOfflineMode
        {
            get => _IsOfflineMode;
            set => SetProperty(ref _IsOfflineMode, value);
        }

        private MeTabContentViewModel _MeContent;

        public MeTabContentViewModel MeContent
        {
            get => _MeContent;
            set => SetProperty(ref _MeContent, value);
        }

        private DiscoverTabContentViewModel _DiscoverContent;

        public DiscoverTabContentViewModel DiscoverContent
        {
            get => _DiscoverContent;
            set => SetProperty(ref _DiscoverContent, value);
        }

        private TodayTabContentViewModel _TodayContent;

        public TodayTabContentViewModel TodayContent
        {
            get => _TodayContent;
            set => SetProperty(ref _TodayContent, value);
        }

        private ICommand _PositionChangedCommand;

        public ICommand PositionChangedCommand
        {
            get => _PositionChangedCommand;
            set => SetProperty(ref _PositionChangedCommand, value);
        }

        private ICommand _TapMeCommand;

        public ICommand TapMeCommand
        {
            get => _TapMeCommand;
            set => SetProperty(ref _TapMeCommand, value);
        }

        private ICommand _TapDiscoverCommand;

        public ICommand TapDiscoverCommand
        {
            get => _TapDiscoverCommand;
            set => SetProperty(ref _TapDiscoverCommand, value);
        }

        /// <summary>
        /// Going offline forces the Me tab. On reconnect, Today and Discover are re-initialised
        /// with the same sizes as the constructor, so change both places together. Me is not
        /// re-initialised.
        /// </summary>
        private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // The state is read again from CrossConnectivity rather than from the event arguments,
            // so IsOfflineMode matches the same source the constructor used.
            IsOfflineMode = !CrossConnectivity.Current.IsConnected;

            if (IsOfflineMode)
            {
                // If Position is already 0, SetProperty sees an equal value and raises no change.
                Position = 0;
            }
            else
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // On iOS, Today gets 675 and 380 for a 900 by 400 screen, the same values the
                    // constructor gives it.
                    TodayContent.Init(3 * (App.ScreenHeight / 4), App.ScreenWidth - 20, 0, 0, new Thickness(0, 0, 16, 16));
                    DiscoverContent.Init(App.ScreenHeight / 3, App.ScreenWidth / 2 - 20,
                        App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3, App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3,
                        new Thickness(0, 0, 12, 8));
                }
                else
                {
                    TodayContent.Init(3 * (App.ScreenHeight / 4), App.ScreenWidth - 20, 0, 0, new Thickness(0, 0, 16, 16));
                    // Off iOS with ScreenHeight 900, Discover gets 300, 200, 300, 400, 300, 400,
                    // the same as in the constructor.
                    DiscoverContent.Init(App.ScreenHeight / 3, 2 * (App.ScreenHeight / 3) / 3,
                        App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3,  App.ScreenHeight / 3, 4 * (App.ScreenHeight / 3) / 3,
                        new Thickness(0, 0, 12, 8));
                }
            }
        }

        /// <summary>
        /// Opens on Me when offline and on Today when online. Online, Position changes twice.
        /// Offline, Position stays at its first value, so Me is loaded here.
        /// </summary>
        private void SetInitialPage()
        {
            // A new instance already has _Position at 0, so this assignment raises no change on
            // first use.
            Position = 0;

            if (!IsOfflineMode)
            {
                // Online, the change from 0 to 1 raises a property change that lands on Today.
                Position = 1;
            }
            else
            {
                // Offline, Position never changed, so the Me refresh is triggered here by running
                // the handler directly.
                PositionChangedCommand.Execute(null);
            }
        }

        /// <summary>
        /// Me refreshes every time it is shown. Discover populates only if needed. Today does
        /// nothing here.
        /// </summary>
        private async Task PositionChangedCommandHandler()
        {
            if (Position == 0 && MeContent != null)
            {
                await MeContent.RefreshData();
            }
            else if (Position == 2 && DiscoverContent != null)
            {
                // Position 1 (Today) matches neither branch and does nothing.
                await DiscoverContent.PopulateDataIfNeeded();
            }
        }

        /// <summary>
        /// The connectivity event is static, so the page's view model leaves it when the page goes.
        /// </summary>
        public override void Destroy()
        {
            // This removes the same method group that the constructor attached, so the handler
            // stops running for this instance.
            CrossConnectivity.Current.ConnectivityChanged -= Current_ConnectivityChanged;
        }

        private void LogMetricForCurrentUser()
        {
            // Records an "active session" metric tagged with the current user's id.
            System.Guid userId = MinuteApp.Core.ClaimsHelper.GetUserId();

            // The dictionary holds one entry: the key "userId" with the GUID rendered as a string.
            _logger.TrackMetric("active session",
                new System.Collections.Generic.Dictionary<string, string> { { "userId", userId.ToString() } });
        }
    }
}
