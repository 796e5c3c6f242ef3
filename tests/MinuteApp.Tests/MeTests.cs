/*
 * Tests the Me tab and the upgrade page. They check the profile card, the "coming soon" upgrade
 * alert, the contact mail link and the way to settings. They also check that a failed profile load
 * does not leave the tab busy.
 */
using System;
using MinuteApp.ViewModels;
using Xunit;

namespace MinuteApp.Tests
{
    public class MeTests : AppTest
    {
        /// <summary>
        /// The same alert is expected from every upgrade button.
        /// </summary>
        private const string Soon = "[alert] Upgrade Account: Premium account is coming soon. Stay tuned!";

        [Fact]
        public void MeTabShowsTheProfileNameAndItsUpgradeMailAndSettingsActions()
        {
            // The stand-in account "Facebook User" is signed in; its profile's first name heads the card.
            Assert.Contains("Facebook\n  Basic Account", Run("tap Sign in with Facebook", "tap me"));
            Assert.Contains(Soon, Run("tap upgrade"));
            // "ok" dismisses the previous alert before the next button is tapped.
            Assert.Contains(Soon, Run("ok", "tap upgrade now"));
            Assert.Contains("[open] mailto:" + Settings.ContactUsEmailAddress, Run("ok", "tap send us an email"));
            // "tap 4" taps the on-screen element numbered 4 on the Me tab.
            Assert.Contains("== SettingsPage", Run("tap 4"));
        }

        [Fact]
        public void MeIsNotLeftBusyWhenTheProfileCannotBeLoaded()
        {
            Run("tap Sign in with Facebook");
            // Points the API at a closed address so the profile request fails; the finally block
            // puts the real address back for later tests.
            Environment.SetEnvironmentVariable("MINUTE_API_URL", ClosedAddress() + "/api/");
            try
            {
                Run("tap me");
                Assert.False(CurrentViewModel<HomePageViewModel>().MeContent.IsBusy);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MINUTE_API_URL", ApiAddress + "/api/");
            }
        }

        [Fact]
        public void UpgradePageAlertsMailsAndGoesBack()
        {
            Assert.Contains("== UpgradePage", Run("tap Skip", "tap me", "tap find out more"));
            Assert.Contains(Soon, Run("tap upgrade now"));
            Assert.Contains("[open] mailto:" + Settings.ContactUsEmailAddress, Run("ok", "tap send us an email"));
            // "tap 1" taps the element numbered 1 on the upgrade page, which leads back to the
            // home page.
            Assert.Contains("== HomePage", Run("tap 1"));
        }
    }
}
