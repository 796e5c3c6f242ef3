/*
 * Tests the download library end to end by driving the app with text commands through Run and
 * reading back the rendered screen text. The tests also read the page's view model, the download
 * manager and the repository's library entries. One path downloads a film, checks that its files
 * were written under the app's local data folder, and restarts offline to see the library listed.
 * The other tests cover a changed poster address, the timing of the download manager's Start,
 * guests being sent to log in, refusals when offline or when no file exists, and deletion.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MinuteApp.Core;
using MinuteApp.Models;
using MinuteApp.Services.DownloadManager;
using MinuteApp.ViewModels;
using Prism.Ioc;
using Xamarin.Forms;
using Xunit;

namespace MinuteApp.Tests
{
    public class LibraryTests : AppTest
    {
        /// <summary>
        /// Signs in, searches for "paper" and opens the first poster's movie page; later commands
        /// in each test start from that page.
        /// </summary>
        private static readonly string[] OpenPaperBoats = { "tap Sign in with Facebook", "tap discover", "type search paper", "tap poster-1.png" };

        /// <summary>
        /// Root folder under the local application data folder; every downloaded file path is
        /// checked to start with it.
        /// </summary>
        private static string LocalFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MinuteApp");

        /// <summary>
        /// Read anew on each use so it returns the view model of whatever page is current at that
        /// moment.
        /// </summary>
        private static MoviePageViewModel MoviePage => CurrentViewModel<MoviePageViewModel>();

        /// <summary>
        /// Resolves the repository from the container on each call and turns the result into an
        /// array, so Assert.Single and Assert.Empty can inspect what is stored at that point.
        /// </summary>
        private static async Task<Movie[]> Library() =>
            (await Container.Resolve<Repository>().GetLibraryMovies()).ToArray();

        [Fact]
        public async Task DownloadSavesTheFilmLocallyAndTheMeTabListsIt()
        {
            Run(OpenPaperBoats);
            var text = Run("tap download");

            Assert.Contains("[notification] Download started: Paper Boats is downloading.", text);
            Assert.Contains("button: delete", text);
            // The download file the movie page holds after the tap; its status and local path are
            // compared with the stored library entry.
            var file = MoviePage.CachedMovieFile;
            Assert.Equal(DownloadFileStatus.SAVED, file.Status);
            var movie = Assert.Single(await Library());
            var episode = movie.Episodes.Single();
            // The stored episode points at the downloaded local file, not at a remote address.
            Assert.Equal(file.LocalPath, episode.BlobUrl);
            // The poster, the episode video and the film still must each be a local path that
            // exists on disk.
            foreach (var path in new[] { movie.PosterBlobUrl, episode.BlobUrl, episode.FilmStillBlobUrl })
                Assert.True(path.StartsWith(LocalFolder) && File.Exists(path), path);

            // A restart without network opens the home page on Me, which lists the library.
            text = Restart(connected: false);
            Assert.Contains("You are offline. Only your library is available.", text);
            // The carousel position shown on the offline restart, which the comment above says is
            // the Me tab.
            Assert.Contains("carousel: item 1 of 3", text);
            Assert.Contains("My Library", text);
            Assert.Contains("image: " + movie.PosterBlobUrl, text);
        }

        [Fact]
        public async Task APosterTheServerRefusesKeepsItsAddressInTheLibrary()
        {
            Run(OpenPaperBoats);
            // Swapping the extension gives a poster address different from the one served; the
            // test then expects the library to store exactly this address instead of a local path.
            var poster = MoviePage.MovieModel.PosterBlobUrl.Replace(".png", ".jpg");
            // The model is bound to the page, so it is changed on the main thread; the next Run
            // lets that queued change apply before the download.
            Device.BeginInvokeOnMainThread(() => MoviePage.MovieModel.PosterBlobUrl = poster);
            Run("tap download");

            Assert.Equal(poster, Assert.Single(await Library()).PosterBlobUrl);
        }

        /// <summary>
        /// Start returns before the download's first status change, so the page has taken the file
        /// before a quick download is saved.
        /// </summary>
        [Fact]
        public void StartReturnsBeforeTheStatusChanges()
        {
            Run(OpenPaperBoats);
            var movie = MoviePage.MovieModel;
            var manager = Container.Resolve<IDownloadManager>();
            IDownloadFile file = null;
            // Starts as FAILED so that if the queued action never ran, the NONE assertion below
            // fails.
            var statusAfterStart = DownloadFileStatus.FAILED;

            Device.BeginInvokeOnMainThread(() =>
            {
                file = manager.CreateDownloadFile(movie.Episodes.First().DownloadUrl, movie, Container.Resolve<Repository>());
                manager.Start(file, true);
                // Read right after Start returns, before any status change the download makes.
                statusAfterStart = file.Status;
            });
            // An empty command lets the queued action run and the download finish, so both the
            // captured status and the final SAVED status can be checked.
            Run("");

            Assert.Equal(DownloadFileStatus.NONE, statusAfterStart);
            Assert.Equal(DownloadFileStatus.SAVED, file.Status);
        }

        [Fact]
        public async Task AGuestIsSentToTheLoginPage()
        {
            // Skip enters as a guest, who is not allowed to download.
            Run("tap Skip", "tap discover", "type search paper", "tap poster-1.png");

            Assert.Contains("[alert] Download: Please login to download a video. [ok: Login Page]", Run("tap download"));
            Assert.Contains("== LoginPage", Run("ok"));
            // Following the alert's Login Page action clears the guest flag.
            Assert.False(Settings.Current.IsGuest);
            Assert.Empty(await Library());
        }

        [Fact]
        public async Task NothingIsDownloadedOfflineOrWithoutAFile()
        {
            // This film has no video file, which the second toast below depends on.
            Run("tap Sign in with Facebook", "tap discover", "type search rooftop", "tap poster-21.png");

            // The connection is checked first: offline gives the no-internet toast, and only once
            // online is the missing file reported.
            Assert.Contains("[toast] No internet connection detected.", Run("offline", "tap download"));
            Assert.Contains("[toast] The video file for this movie could not be found", Run("online", "tap download"));
            Assert.Empty(await Library());
        }

        [Fact]
        public async Task DeleteFromTheLibraryRemovesTheFilesAndTheEntryAndClosesThePage()
        {
            Run(OpenPaperBoats);
            // Downloads, then reopens the same film from the library list on the Me tab.
            Run("tap download", "back", "tap me", "tap poster-1.png");

            Assert.Contains("[alert] Delete Movie: Are you sure you would like to delete?", Run("tap delete"));
            Assert.Contains("== MoviePage", Run("cancel"));

            // The entry is read before deletion so its file paths can be checked afterwards.
            var movie = Assert.Single(await Library());
            Run("tap delete");
            var text = Run("ok");
            Assert.Contains("[notification] Film deleted: Paper Boats was deleted from your library.", text);
            Assert.Contains("== HomePage", text);
            Assert.Empty(await Library());
            foreach (var path in new[] { movie.PosterBlobUrl, movie.Episodes.First().BlobUrl, movie.Episodes.First().FilmStillBlobUrl })
                Assert.False(File.Exists(path), path);
        }
    }
}
