// Stand-in for Xamarin.Auth's OAuth1Authenticator, signing in to the Twitter stand-in when the user confirms; the page shows it.
using System;

namespace Xamarin.Auth
{
    public class OAuth1Authenticator
    {
        private bool _hasCompleted;

        /// <summary>
        /// Twitter's keys and addresses are taken as the app gives them; the stand-in does not call them.
        /// </summary>
        public OAuth1Authenticator(string consumerKey, string consumerSecret, Uri requestTokenUrl, Uri authorizeUrl, Uri accessTokenUrl, Uri callbackUrl)
        {
        }

        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;

        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        /// <summary>
        /// The user confirmed the sign-in: raises Completed with the signed-in Twitter account.
        /// Only the first Complete or Cancel counts.
        /// </summary>
        public void Complete()
        {
            if (_hasCompleted)
                return;

            _hasCompleted = true;
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(TwitterService.SignIn()));
        }

        /// <summary>
        /// The user left the sign-in: raises Completed without an account (IsAuthenticated false).
        /// Only the first Complete or Cancel counts.
        /// </summary>
        public void Cancel()
        {
            if (_hasCompleted)
                return;

            _hasCompleted = true;
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null));
        }
    }
}
