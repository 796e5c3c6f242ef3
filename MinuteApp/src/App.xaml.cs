using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Acr.UserDialogs;
using IdentityModel.Client;
using MinuteApp.Core;
using MinuteApp.Events;
using MinuteApp.Services.Auth;
using MinuteApp.Services.Caching;
using MinuteApp.Services.Data;
using MinuteApp.Services.DownloadManager;
using MinuteApp.Services.Logger;
using MinuteApp.ViewModels;
using MinuteApp.ViewModels.PopupViews;
using MinuteApp.Views;
using MinuteApp.Views.PopupViews;
using Prism;
using Prism.Events;
using Prism.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp
{
    /// <summary>
    /// The app: registers the pages under the names the view models navigate to and the services,
    /// opens the home page when a sign-in is saved and the login page otherwise, and goes back to the
    /// login page, signed out, whenever LoginEvent(true) is published.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : PrismApplication
    {
        public App(IPlatformInitializer initializer = null) : base(initializer)
        {
        }

        /// <summary>
        /// The screen's height, set by the platform head before it loads the app.
        /// </summary>
        public static int ScreenHeight { get; set; }

        /// <summary>
        /// The screen's width, set by the platform head before it loads the app.
        /// </summary>
        public static int ScreenWidth { get; set; }

        /// <summary>
        /// The player page template, whose placeholders VideoPlayerPageViewModel fills in.
        /// </summary>
        public static async Task<string> GetPlayerCode()
        {
            using (var stream = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream("MinuteApp.Resources.Player.html"))
            using (var reader = new StreamReader(stream))
            {
                return await reader.ReadToEndAsync();
            }
        }

        protected override async void OnInitialized()
        {
            InitializeComponent();

            Container.Resolve<IEventAggregator>().GetEvent<LoginEvent>().Subscribe(OnLoginEvent);

            // A saved sign-in opens the home page as LoginPageViewModel does after signing in.
            await NavigationService.NavigateAsync(string.IsNullOrEmpty(Settings.Current.Token) ? "LoginPage" : "/Navigation/HomePage");
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<NavigationPage>("Navigation");
            containerRegistry.RegisterForNavigation<LoginPage, LoginPageViewModel>();
            containerRegistry.RegisterForNavigation<HomePage, HomePageViewModel>();
            containerRegistry.RegisterForNavigation<MoviePage, MoviePageViewModel>();
            containerRegistry.RegisterForNavigation<AuthorPage, AuthorPageViewModel>();
            containerRegistry.RegisterForNavigation<VideoPlayerPage, VideoPlayerPageViewModel>();
            containerRegistry.RegisterForNavigation<SettingsPage, SettingsPageViewModel>();
            containerRegistry.RegisterForNavigation<TermsPage, TermsPageViewModel>();
            containerRegistry.RegisterForNavigation<UpgradePage, UpgradePageViewModel>();
            containerRegistry.RegisterForNavigation<NamePopupView, NamePopupViewModel>();
            containerRegistry.RegisterForNavigation<EmailPopupView, EmailPopupViewModel>();

            containerRegistry.RegisterInstance<IUserDialogs>(UserDialogs.Instance);
            containerRegistry.RegisterSingleton<ILogger, AppCenterLogger>();
            containerRegistry.RegisterSingleton<HttpClientWrapper, HttpClientWrapper>();
            containerRegistry.Register<IDataService, ApiDataService>();
            containerRegistry.Register<IAsyncCacheProvider, AsyncCacheProvider>();
            containerRegistry.RegisterInstance(new DiscoveryClient(Settings.IdentityUrl));
            containerRegistry.Register<IAuthenticationService, AuthenticationService>();
            containerRegistry.Register<ITwitterManager, TwitterManager>();
            containerRegistry.Register<IGuestManager, GuestManager>();
            containerRegistry.RegisterSingleton<IDownloadManager, Services.DownloadManager.DownloadManager>();
        }

        /// <summary>
        /// True signs the user out (the device id stays) and shows the login page alone.
        /// </summary>
        private async void OnLoginEvent(bool showLogin)
        {
            if (!showLogin)
            {
                return;
            }

            Settings.Current.Token = null;
            Settings.Current.UserName = null;
            Settings.Current.UserId = Guid.Empty;
            Settings.Current.IsGuest = false;

            await NavigationService.NavigateAsync("/LoginPage");
        }
    }
}
