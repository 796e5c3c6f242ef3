/*
 * Drives a login screen offering Facebook, Google, Twitter and guest sign-in. Each command is
 * built together with CanDoLogin, which refuses and shows a toast when there is no network
 * connection. Provider managers report back through a callback carrying either an external user or
 * an error message. Every path then goes through PerformLoginFromExternal, which hands the user to
 * the authentication service, navigates home on success, and shows an alert on failure unless the
 * provider reported a cancellation. After a successful login, the shared settings record whether
 * the session is a guest, and a random poster is picked as the background on construction.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MinuteApp.Models;
using MinuteApp.Services;
using MinuteApp.Services.Auth;
using MinuteApp.Services.Logger;
using Plugin.Connectivity;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MinuteApp.ViewModels
{
    public class LoginPageViewModel : ViewModelBase
    {
        public LoginPageViewModel(INavigationService navigationService,
            IAuthenticationService authenticationService,
            IPageDialogService pageDialogService,
            IDeviceService deviceService, ITwitterManager twitterManager,
            IGuestManager guestManager,
            IUserDialogs userDialogs,
            IDevice device,
             ILogger logger)
             : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _authenticationService = authenticationService;
            _twitterManager = twitterManager;
            _guestManager = guestManager;
            // The Facebook and Google managers are resolved through Xamarin.Forms
            // DependencyService, which supplies platform-specific implementations, rather than
            // through the constructor.
            _facebookManager = DependencyService.Get<IFacebookManager>();
            _googleManager = DependencyService.Get<IGoogleManager>();

            Title = "Login";

            FacebookLoginCommand = CommandFactory.GetCommand(FacebookLogin, CanDoLogin);
            GoogleLoginCommand = CommandFactory.GetCommand(GoogleLogin, CanDoLogin);
            TwitterLoginCommand = CommandFactory.GetCommand(TwitterLogin, CanDoLogin);
            GuestLoginCommand = CommandFactory.GetCommand(GuestLogin, CanDoLogin);

            SetBackgroundImage();
        }

        private readonly IAuthenticationService _authenticationService;
        private readonly ITwitterManager _twitterManager;
        private readonly IGuestManager _guestManager;
        private readonly IFacebookManager _facebookManager;
        private readonly IGoogleManager _googleManager;

        private string _BackgroundImage;

        public string BackgroundImage
        {
            get => _BackgroundImage;
            set => SetProperty(ref _BackgroundImage, value);
        }

        public ICommand FacebookLoginCommand { get; }

        public ICommand GoogleLoginCommand { get; }

        public ICommand TwitterLoginCommand { get; }

        public ICommand GuestLoginCommand { get; }

        private Task TwitterLogin()
        {
            // Login returns at once and the outcome arrives later through OnTwitterLoginComplete,
            // so this command's task finishes before sign-in does.
            _twitterManager.Login(OnTwitterLoginComplete);

            return Task.CompletedTask;
        }

        /// <summary>
        /// This is async void because it is used as a callback. IsGuest is written only after
        /// PerformLoginFromExternal has already navigated to the home page.
        /// </summary>
        private async void OnTwitterLoginComplete(ExternalUser user, string message)
        {
            bool isSuccess = await PerformLoginFromExternal(user, message, ExternalProvidersEnum.Twitter);

            if (isSuccess)
            {
                Settings.Current.IsGuest = false;
            }
        }

        private Task GoogleLogin()
        {
            IsBusy = true;

            _googleManager.Login(OnGoogleLoginComplete);

            return Task.CompletedTask;
        }

        private async void OnGoogleLoginComplete(ExternalUser user, string message)
        {
            bool isSuccess = await PerformLoginFromExternal(user, message, ExternalProvidersEnum.Google);

            if (isSuccess)
            {
                Settings.Current.IsGuest = false;
            }
        }

        private Task FacebookLogin()
        {
            IsBusy = true;

            _facebookManager.Login(OnFacebookLoginComplete);

            return Task.CompletedTask;
        }

        private async void OnFacebookLoginComplete(ExternalUser facebookUser, string message)
        {
            bool isSuccess = await PerformLoginFromExternal(facebookUser, message, ExternalProvidersEnum.Facebook);

            if (isSuccess)
            {
                Settings.Current.IsGuest = false;
            }
        }

        private async Task GuestLogin()
        {
            IsBusy = true;

            // The guest manager returns its user synchronously and an empty message is passed, so
            // a null guest user would take the error-log and alert path.
            ExternalUser guestUser = _guestManager.Login();

            bool isSuccess = await PerformLoginFromExternal(guestUser, string.Empty, ExternalProvidersEnum.Guest);

            if (isSuccess)
            {
                Settings.Current.IsGuest = true;
            }
        }

        private bool CanDoLogin()
        {
            // Besides returning false, it shows a no-internet toast every time it is evaluated
            // while offline.
            if (CrossConnectivity.Current.IsConnected == false)
            {
                ToastNoInternet();
                return false;
            }

            return true;
        }

        private async Task<bool> PerformLoginFromExternal(ExternalUser user, string message, ExternalProvidersEnum provider)
        {
            var isLogin = false;

            IsBusy = true;

            // A null user means the provider did not produce a user, and message then carries the
            // reason.
            if (user != null)
            {
                var login = await _authenticationService.LoginFromExternal(user, provider);
                if (login)
                {
                    await NavigateHomePage();
                }

                isLogin = login;
            }
            else
            {
                // The literal "canceled" suppresses both the log entry and the alert, so backing
                // out of a provider screen is silent.
                if (message != "canceled")
                {
                    _logger.Error(message, $"{provider.ToString()} Auth");
                    await _pageDialogService.DisplayAlertAsync("Error", "We could not log you in.", "Ok");
                }
            }

            // IsBusy is cleared on every path, including after successful navigation. A login that
            // the authentication service rejects returns false without any alert.
            IsBusy = false;

            return isLogin;
        }

        private async Task NavigateHomePage()
        {
            await NavigateAsync("/Navigation/HomePage");
        }

        private void SetBackgroundImage()
        {
            var rnd = new Random();
            // The upper bound of Random.Next is exclusive, so imageNumber ranges from 1 to 6; for
            // example, 4 gives "poster_4.png".
            var imageNumber = rnd.Next(1, 7);
            BackgroundImage = $"poster_{imageNumber}.png";
        }
    }
}
