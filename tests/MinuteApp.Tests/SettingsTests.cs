/*
 * Tests the settings page reached from the Me tab by its numbered items. Switch values must
 * survive a restart. A signed-in user edits name and email in popups saved through the API, and a
 * guest sees placeholders and cannot edit. The tests also cover popups opened with no user and the
 * embedded terms and privacy texts.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

namespace MinuteApp.Tests
{
    public class SettingsTests : AppTest
    {
        [Fact]
        public void SwitchesKeepTheirValuesAcrossARestart()
        {
            // Opens settings and turns off the switches numbered 5 and 4.
            Run("tap Skip", "tap me", "tap 4", "toggle 5", "toggle 4");

            // Settings keeps what it read for a folder path: the same folder under another path is read
            // again from its file, as by a new process.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Environment.GetEnvironmentVariable("XDG_DATA_HOME") + "/.");
            Restart();

            // Both values come from the stored settings after the restart.
            Assert.False(Settings.Current.PushNotification);
            Assert.False(Settings.Current.FilmDownloadNotification);
            var page = Run("tap me", "tap 4");
            Assert.Contains("[4] switch: off", page);
            Assert.Contains("[5] switch: off", page);
        }

        [Fact]
        public void SignedInUserEditsNameAndEmailInPopupsSavedOnTheApi()
        {
            // Goes offline before the edit so the first tap meets the no-connection toast.
            Run("tap Sign in with Facebook", "tap me", "tap 4", "offline");
            // The API stand-in serves the whole run: the account's profile is put back for the other tests.
            using var api = new HttpClient { BaseAddress = new Uri(ApiAddress + "/api/User/") };
            // Keeps the account's profile JSON so the finally block can write it back unchanged.
            var profile = api.GetStringAsync(Settings.Current.UserId.ToString()).Result;
            try
            {
                Assert.Contains("[toast] There is no connection.", Run("tap 2"));

                Assert.Contains("== popup NamePopupView", Run("online", "tap 2"));
                // Types into the popup's first field; saving closes the popup and returns to
                // settings.
                Assert.Contains("== SettingsPage", Run("type 1 Alice", "tap save"));
                Assert.Contains("== popup EmailPopupView", Run("tap 3"));
                // Cancel discards the typed address, so it never reaches the page.
                Assert.DoesNotContain("nope@example.com", Run("type 1 nope@example.com", "tap cancel"));
                Assert.Contains("== SettingsPage", Run("tap 3", "type 1 alice@example.com", "tap save"));

                // Opening the page again loads the profile from the API.
                var page = Run("back", "tap 4");
                Assert.Contains("Alice", page);
                Assert.Contains("alice@example.com", page);

                // A save that can't reach the API leaves the app up with the popup open.
                Environment.SetEnvironmentVariable("MINUTE_API_URL", ClosedAddress() + "/api/");
                // The popup stays open because the save cannot reach the closed address.
                Assert.Contains("== popup NamePopupView", Run("tap 2", "type 1 Bob", "tap save"));
                Assert.Contains("== popup EmailPopupView", Run("tap cancel", "tap 3", "type 1 bob@example.com", "tap save"));
                Run("tap cancel");
            }
            finally
            {
                // The API address is restored first, so later tests reach the real API.
                Environment.SetEnvironmentVariable("MINUTE_API_URL", ApiAddress + "/api/");
                // Waits for the PUT so the profile is back before the next test runs.
                api.PutAsync($"profile/{Settings.Current.UserId}/", new StringContent(profile, Encoding.UTF8, "application/json")).Wait();
            }
        }

        [Fact]
        public void GuestSeesPlaceholdersCannotEditAndLogsOut()
        {
            var page = Run("tap Skip", "tap me", "tap 4");

            Assert.Contains("Guest", page);
            Assert.Contains("email not set", page);
            // Tapping the name or email item as a guest opens no popup.
            Assert.DoesNotContain("popup", Run("tap 2"));
            Assert.DoesNotContain("popup", Run("tap 3"));
            Assert.Contains("== LoginPage", Run("tap log out"));
        }

        [Fact]
        public void PopupsOpenedWithoutAUserCloseOnSave()
        {
            Run("tap Skip", "tap me", "tap 4");

            // Opens the popup directly; with no user loaded, save just closes it.
            Assert.Contains("== popup NamePopupView", Navigate("NamePopupView"));
            Assert.Contains("== SettingsPage", Run("tap save"));
            Assert.Contains("== popup EmailPopupView", Navigate("EmailPopupView"));
            Assert.Contains("== SettingsPage", Run("tap save"));
        }

        [Fact]
        public void TermsAndPrivacyShowTheirEmbeddedTexts()
        {
            Run("tap Skip", "tap me", "tap 4");

            Assert.Contains("Minute - Terms and Conditions", Run("tap Terms and Conditions"));
            Assert.Contains("Minute - Privacy Policy", Run("back", "tap Privacy Policy"));
        }
    }
}
