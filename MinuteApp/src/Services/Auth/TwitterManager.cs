/*
 * Runs a Twitter sign-in in a popup page and reports the outcome through a callback. Login stores
 * the callback, wires the page's Completed and Error events and pushes the popup; the page's error
 * yields a null user with a message, and a successful authentication triggers a signed profile
 * request whose fields become an ExternalUser. Login's returned task finishes once the popup is
 * shown, not when sign-in ends.
 */
using MinuteApp.Models;
using Xamarin.Auth;
using Prism.Ioc;
using MinuteApp.Shared;
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using MinuteApp.Services.Auth;
using Rg.Plugins.Popup.Services;
using PopupPage = Rg.Plugins.Popup.Pages.PopupPage;
using MinuteApp.Views;
using MinuteApp.Core;
using Newtonsoft.Json;

namespace MinuteApp.Services.Auth
{
    public class TwitterManager : ITwitterManager
    {
        private Action<ExternalUser, string> _onLoginComplete;
        /// <summary>
        /// Holds the page created by the latest Login call; each call replaces it.
        /// </summary>
        private AuthenticatorPage _authenticatorPage;

        public TwitterManager()
        {

        }

        public async Task Login(Action<ExternalUser, string> onLoginComplete)
        {
            // Replaces any earlier callback, so an older page still subscribed would report to
            // this one.
            _onLoginComplete = onLoginComplete;
            _authenticatorPage = new AuthenticatorPage();
            _authenticatorPage.Completed += AuthPageOnCompleted;
            _authenticatorPage.Error += AuthPage_Error;
           await PopupNavigation.Instance.PushAsync(_authenticatorPage);
        }

        private void AuthPage_Error(object sender, AuthenticatorErrorEventArgs errorEventArgs)
        {
            // No user, only the authenticator's message as the error text.
            _onLoginComplete.Invoke(null, errorEventArgs.Message);
        }

        /// <summary>
        /// Async void event handler: the result, or the profile request's failure, reaches
        /// Login's caller only through the callback.
        /// </summary>
        private async void AuthPageOnCompleted(object sender, AuthenticatorCompletedEventArgs completedEventArgs)
        {
            // If IsAuthenticated is false the method ends without invoking the callback at all.
            if (completedEventArgs.IsAuthenticated)
            {
                var uri = new Uri("https://api.twitter.com/1.1/account/verify_credentials.json");
                var request = new MinuteApp.Core.OAuth1Request("GET",
                                                uri,
                                                null,
                                                completedEventArgs.Account,
                                                false
                                                );
                // Asks Twitter for the signed-in account's profile, signed with the account the
                // authenticator returned. A failed request or an unreadable answer is reported
                // through the callback as an error, as AuthPage_Error does.
                TwitterUser user;
                try
                {
                    var response = await request.GetResponseAsync();

                    user = JsonConvert.DeserializeObject<TwitterUser>(response.GetResponseText());
                }
                catch (Exception ex)
                {
                    _onLoginComplete.Invoke(null, ex.Message);
                    return;
                }
                // Token is the authenticator account's Properties serialized as JSON; Email stays
                // null.
                ExternalUser externalUser = new ExternalUser
                {
                    Name = user.name,
                    Id = user.id_str,
                    UserName = user.screen_name,
                    Token = JsonConvert.SerializeObject(completedEventArgs.Account.Properties)
                };

                // An empty error string marks success for the callback.
                _onLoginComplete.Invoke(externalUser, string.Empty);
            }

        }

        public void Logout()
        {
        }
    }
}
