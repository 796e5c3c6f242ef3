using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Auth;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Shared
{
    /// <summary>
    /// Popup that signs in to Twitter through an OAuth1 authenticator. It closes itself when the
    /// sign-in ends and then passes the authenticator's Completed or Error arguments on.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthenticatorPage : PopupPage
    {
        private readonly OAuth1Authenticator _authenticator;

        public AuthenticatorPage()
        {
            InitializeComponent();

            _authenticator = new OAuth1Authenticator(Settings.TwitterConsumerKey,
                Settings.TwitterConsumerSecret,
                new Uri(Settings.TwitterRequestTokenUrl),
                new Uri(Settings.TwitterAuthorizeUrl),
                new Uri(Settings.TwitterAccessTokenUrl),
                new Uri(Settings.TwitterCallbackUrl));
            _authenticator.Completed += Authenticator_Completed;
            _authenticator.Error += Authenticator_Error;
        }

        /// <summary>
        /// Raised once the sign-in ends; IsAuthenticated is false when the user cancelled.
        /// </summary>
        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;

        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        private async void Authenticator_Completed(object sender, AuthenticatorCompletedEventArgs e)
        {
            // Closed first, so whatever the handlers show next is not covered by this popup.
            await PopupNavigation.Instance.PopAsync();
            Completed?.Invoke(this, e);
        }

        private async void Authenticator_Error(object sender, AuthenticatorErrorEventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
            Error?.Invoke(this, e);
        }

        private void OnSignInClicked(object sender, EventArgs e)
        {
            _authenticator.Complete();
        }

        /// <summary>
        /// The back button cancels the sign-in, which closes the page; returning true keeps the
        /// page from being closed a second time.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _authenticator.Cancel();
            return true;
        }
    }
}
