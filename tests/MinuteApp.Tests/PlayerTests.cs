/*
 * Tests the video player page by posting the player's script messages as "js" commands and reading
 * what the web view shows. One test covers online streaming against local playback from the
 * library. Another covers how a saved position is offered, cleared or passed over. The last two
 * cover a player opened with no film and a repeated error message.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace MinuteApp.Tests
{
    public class PlayerTests : AppTest
    {
        private static readonly string[] OpenPaperBoats = { "tap Sign in with Facebook", "tap discover", "type search paper", "tap poster-1.png" };

        /// <summary>
        /// Reports 30.7 seconds played of a 180 second film.
        /// </summary>
        private const string TimeUpdate = "js {\"type\":\"timeupdate\",\"currentTime\":30.7,\"duration\":180}";

        [Fact]
        public void PlayStreamsOnlineAndPlaysTheLocalFileFromTheLibrary()
        {
            Run(OpenPaperBoats);

            // The stream address is the API address switched to https, pointing at an HLS
            // manifest.
            var stream = ApiAddress.Replace("http://", "https://") + "/media/stream-1.ism/manifest(format=m3u8-aapl).m3u8";
            Assert.Contains($"web: video {stream} (application/x-mpegurl)", Run("tap play"));

            var text = Run("back", "tap download", "back", "tap me", "tap poster-1.png", "tap play");
            var local = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MinuteApp");
            // A downloaded film plays from the local folder as a file whose name ends in
            // video-1.mp4.
            Assert.Matches($@"web: video {Regex.Escape(local)}/\w+video-1\.mp4 \(video/mp4\)", text);
        }

        [Fact]
        public void TheSavedPositionIsOfferedAgainUntilThePlayerPassesEightyFivePercent()
        {
            Run(OpenPaperBoats);
            Run("tap play", TimeUpdate);
            var stderr = Console.Error;
            var metrics = new StringWriter();
            // Analytics are written to standard error, so it is captured only while leaving the
            // player and always restored.
            Console.SetError(metrics);
            try
            {
                Run("back");
            }
            finally
            {
                Console.SetError(stderr);
            }
            // 30 of 180 seconds is 16.666…, shown as 16.67; 30.7 would give 17.06, so the saved
            // whole seconds are used.
            Assert.Contains("[analytics] video played movieName=Paper Boats watched=16.67", metrics.ToString());

            // 30.7 seconds were saved as 30: 2:30 of the 3:00 remain.
            var text = Run("tap play");
            Assert.Contains("Remaining time 00:02:30", text);
            // While the resume prompt is shown, the web view has no video loaded.
            Assert.Contains("web: (blank)", text);
            Assert.Contains("web: video", Run("tap Resume"));

            // 160 of 180 seconds is about 88.9%, past 85%, so the next play starts without a
            // resume prompt.
            Run("js {\"type\":\"timeupdate\",\"currentTime\":160,\"duration\":180}", "back");
            text = Run("tap play");
            Assert.DoesNotContain("Remaining time", text);
            Assert.Contains("web: video", text);

            Run(TimeUpdate, "back", "tap play");
            // Start over clears the saved position, so the play after it offers no resume.
            Assert.Contains("web: video", Run("tap Start over"));
            Assert.DoesNotContain("Remaining time", Run("back", "tap play"));
        }

        [Fact]
        public void BackFromAPlayerOpenedWithoutAFilmGoesBack()
        {
            Run("tap Skip");

            // Opens the player directly, with no film passed to it.
            Assert.Contains("== VideoPlayerPage", Navigate("VideoPlayerPage"));
            Assert.Contains("== HomePage", Run("back"));
        }

        [Fact]
        public void ANetworkErrorShowsOneDialogAndGoesBack()
        {
            Run(OpenPaperBoats);
            Run("tap play");

            const string NetworkError = "js {\"type\":\"error\",\"error\":{\"code\":2}}";
            Assert.Contains("[alert] No internet connection detected.", Run(NetworkError));
            // A second identical error raises no further alert while the first one is open.
            Assert.DoesNotContain("[alert]", Run(NetworkError));
            Assert.Contains("== MoviePage", Run("ok"));
        }
    }
}
