/*
 * Tests each way in from the login page. Skip signs in as a guest, Facebook and Google sign in
 * directly, and Twitter signs in through its authenticator popup. Each success is checked against
 * the stored settings: token, user name and id, the id read from the token's claims, and the guest
 * flag. The remaining tests cover being offline, a refused token request, a Twitter error and a
 * canceled sign-in, each of which must leave the user on the login page with no token. Handlers
 * the providers never trigger here are bound by name through reflection and queued on the main
 * thread.
 */
using System;
using System.IO;
using System.Linq;
using MinuteApp.Core;
using MinuteApp.Models;
using MinuteApp.Shared;
using Rg.Plugins.Popup.Services;
using Xamarin.Auth;
using Xamarin.Forms;
using Xunit;

namespace MinuteApp.Tests
{
    /// <summary>
    /// The login page's four ways in, each through the token service to the home page.
    /// </summary>
    public class SignInTests : AppTest
    {
        [Fact]
        public void ARestartKeepsTheGuestSignedInAndSkipSignsInAsTheSameGuestAgain()
        {
            Assert.Contains("== HomePage", Run("tap Skip"));
            Assert.True(Shows(Run("tap me"), "Guest"));
            AssertSignedIn("Guest", isGuest: true);
            var userId = Settings.Current.UserId;

            // The restart opens the home page directly because the stored guest session is kept.
            Assert.Contains("== HomePage", Restart());
            AssertSignedIn("Guest", isGuest: true);
            Assert.Contains("== LoginPage", Run("tap me", "tap 4", "tap log out"));
            Run("tap Skip");
            // Skipping again after log out reuses the same guest id.
            Assert.Equal(userId, Settings.Current.UserId);
        }

        [Fact]
        public void FacebookSignsInAndEndsAnEarlierGuestSession()
        {
            // A guest session is started and logged out first, so the Facebook sign-in follows an
            // earlier guest session.
            Run("tap Skip", "tap me", "tap 4", "tap log out");

            Assert.Contains("== HomePage", Run("tap Sign in with Facebook"));
            Assert.True(Shows(Run("tap me"), "Facebook"));
            AssertSignedIn("Facebook User", isGuest: false);
        }

        [Fact]
        public void GoogleSignsInAndTheActiveSessionMetricCarriesTheUserId()
        {
            var analytics = new StringWriter();
            var stderr = Console.Error;
            // Standard error is captured only while signing in, where the active session metric is
            // written.
            Console.SetError(analytics);
            try
            {
                Assert.Contains("== HomePage", Run("tap Sign in with Google"));
            }
            finally
            {
                Console.SetError(stderr);
            }

            Assert.True(Shows(Run("tap me"), "Google"));
            AssertSignedIn("Google User", isGuest: false);
            Assert.Contains($"[analytics] active session userId={Settings.Current.UserId}", analytics.ToString());
        }

        [Fact]
        public void TwitterSignsInThroughItsAuthenticatorPopup()
        {
            // The first tap opens the authenticator popup and the second, inside it, completes the
            // sign-in.
            Assert.Contains("== popup AuthenticatorPage", Run("tap Sign in with Twitter"));
            Assert.Contains("== HomePage", Run("tap Sign in with Twitter"));
            Assert.True(Shows(Run("tap me"), "Minute"));
            AssertSignedIn("Minute Viewer", isGuest: false);
        }

        /// <summary>
        /// The labels of the four login buttons, tapped in turn by the loops below.
        /// </summary>
        private static readonly string[] WaysIn = { "Skip", "Sign in with Facebook", "Sign in with Google", "Sign in with Twitter" };

        [Fact]
        public void OfflineEachWayInShowsTheNoInternetToastAndStays()
        {
            Run("offline");
            foreach (var way in WaysIn)
            {
                var screen = Run("tap " + way);
                Assert.Contains("[toast] No internet connection detected. Please connect to a Wi-Fi or enable Mobile data.", screen);
                Assert.Contains("== LoginPage", screen);
            }
            Assert.Null(Settings.Current.Token);
        }

        [Fact]
        public void ARefusedTokenRequestLeavesEachWayInOnTheLoginPage()
        {
            var authority = Environment.GetEnvironmentVariable("MINUTE_IDENTITY_URL");
            // The identity address is closed only for the restart; the restarted app keeps using
            // it after the variable is restored.
            Environment.SetEnvironmentVariable("MINUTE_IDENTITY_URL", ClosedAddress() + "/identity");
            try
            {
                Restart();
            }
            finally
            {
                Environment.SetEnvironmentVariable("MINUTE_IDENTITY_URL", authority);
            }

            foreach (var way in WaysIn)
            {
                var screen = Run("tap " + way);
                // Twitter needs the second tap inside its popup before the token request is made.
                if (way == "Sign in with Twitter")
                    screen = Run("tap Sign in with Twitter");
                Assert.Contains("== LoginPage", screen);
                Assert.DoesNotContain("(busy)", screen);
                Assert.DoesNotContain("[alert]", screen);
            }
            Assert.Null(Settings.Current.Token);
            // A failed Skip must not leave the guest flag set.
            Assert.False(Settings.Current.IsGuest);
        }

        /// <summary>
        /// The authenticator stand-in never fails, so its error is handed to the page's handler by name.
        /// </summary>
        [Fact]
        public void ATwitterErrorAlertsThatWeCouldNotLogYouIn()
        {
            Run("tap Sign in with Twitter");
            // The only popup on the stack is Twitter's authenticator page.
            var page = (AuthenticatorPage)PopupNavigation.Instance.PopupStack.Single();
            // Binds the page's Authenticator_Error method to this delegate type by name through
            // reflection.
            var onError = (EventHandler<AuthenticatorErrorEventArgs>)Delegate.CreateDelegate(
                typeof(EventHandler<AuthenticatorErrorEventArgs>), page, "Authenticator_Error");

            var screen = OnMainThread(() => onError(null, new AuthenticatorErrorEventArgs("Network error")));

            Assert.Contains("[alert] Error: We could not log you in. [ok: Ok]", screen);
            Assert.Contains("== LoginPage", screen);
            // Dismissing the alert must not leave the page busy.
            Assert.DoesNotContain("(busy)", Run("ok"));
            Assert.Null(Settings.Current.Token);
        }

        /// <summary>
        /// Backing out of Twitter's popup, and a provider reporting "canceled" (the Facebook and Google
        /// stand-ins never do, so the login page's callback is called by name), stay silent.
        /// </summary>
        [Fact]
        public void ACanceledSignInStaysSilentlyOnTheLoginPage()
        {
            Run("tap Sign in with Twitter");
            var screen = Run("back");
            Assert.Contains("== LoginPage", screen);
            Assert.DoesNotContain("[alert]", screen);

            var onGoogle = (Action<ExternalUser, string>)Delegate.CreateDelegate(
                typeof(Action<ExternalUser, string>), Application.Current.MainPage.BindingContext, "OnGoogleLoginComplete");
            // A null user with the message "canceled" is the cancel case.
            screen = OnMainThread(() => onGoogle(null, "canceled"));

            Assert.Contains("== LoginPage", screen);
            Assert.DoesNotContain("[alert]", screen);
            Assert.DoesNotContain("(busy)", screen);
            Assert.Null(Settings.Current.Token);
        }

        /// <summary>
        /// Queues the action on the main thread; the empty Run lets it run and returns the screen
        /// it leaves.
        /// </summary>
        private string OnMainThread(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
            return Run("");
        }

        /// <summary>
        /// Matches a whole trimmed line, so "Guest" does not match a line such as "Guest User".
        /// </summary>
        private static bool Shows(string screen, string line) => screen.Split('\n').Any(l => l.Trim() == line);

        private static void AssertSignedIn(string userName, bool isGuest)
        {
            Assert.False(string.IsNullOrEmpty(Settings.Current.Token));
            Assert.Equal(userName, Settings.Current.UserName);
            Assert.NotEqual(Guid.Empty, Settings.Current.UserId);
            // The stored id must equal the one read from the token's claims.
            Assert.Equal(ClaimsHelper.GetUserId(), Settings.Current.UserId);
            Assert.Equal(isGuest, Settings.Current.IsGuest);
        }
    }
}
