/*
 * These tests start from the home page after Skip and read the carousel's "item n of 3" text to
 * tell which tab is showing. They check tab switching by taps and swipes, paging Today's films
 * under a chosen runtime, going offline and back online, a film's page, and the author's biography
 * and filmography. Every test gets a fresh local folder from AppTest.
 */
using System.Linq;
using Xunit;

namespace MinuteApp.Tests
{
    /// <summary>
    /// The home page's tabs, and a film's page and its author's page as the app opens them.
    /// </summary>
    public class HomeTests : AppTest
    {
        [Fact]
        public void HomeOpensOnTodayAndMeDiscoverAndSwipesSwitchTabs()
        {
            var today = Run("tap Skip");
            Assert.Contains("== HomePage", today);
            // Today is the middle tab; Me is item 1 and Discover item 3.
            Assert.Contains("carousel: item 2 of 3", today);
            Assert.Contains("I've got...", today);

            var me = Run("tap me");
            Assert.Contains("carousel: item 1 of 3", me);
            Assert.Contains("Guest", me);

            var discover = Run("tap discover");
            Assert.Contains("carousel: item 3 of 3", discover);
            Assert.Contains("Festival Picks", discover);

            // From Discover, a right swipe goes back to Today, and a left swipe moves forward to
            // item 3 again.
            Assert.Contains("I've got...", Run("swipe carousel right"));
            Assert.Contains("carousel: item 3 of 3", Run("swipe carousel left"));
        }

        [Fact]
        public void TodayPagesThroughTheFilmsUnderTheRuntimeInBatchesThenShowsTheFeaturedFilm()
        {
            Run("tap Skip");
            Assert.Contains("poster-1.png", Run("tap 20 mins"));

            // Pages 2 and 3 come from the first batch of 9, pages 4 and 5 from the batch at offset 9.
            var pages = Enumerable.Range(0, 4).Select(_ => Run("tap Show me more shorts")).ToList();
            // Each "Show me more shorts" moves the first poster on by three: 1, 4, 7, 10, 13.
            Assert.Contains("poster-4.png", pages[0]);
            Assert.Contains("poster-7.png", pages[1]);
            Assert.Contains("poster-10.png", pages[2]);
            Assert.Contains("poster-13.png", pages[3]);

            // After the fifth page the button is gone and the runtime choice shows again.
            var end = Run("tap Show me more shorts");
            Assert.DoesNotContain("Show me more shorts", end);
            Assert.Contains("I've got...", end);
        }

        [Fact]
        public void GoingOfflineForcesMeAndDiscoverCannotBeTappedUntilOnline()
        {
            Run("tap Skip", "tap discover");

            // Going offline shows the banner and forces the Me tab, so tapping Discover leaves it
            // on item 1.
            var offline = Run("offline");
            Assert.Contains("You are offline", offline);
            Assert.Contains("carousel: item 1 of 3", offline);
            Assert.Contains("carousel: item 1 of 3", Run("tap discover"));

            // Once back online, Discover can be tapped and its groups load.
            var online = Run("online", "tap discover");
            Assert.DoesNotContain("You are offline", online);
            Assert.Contains("carousel: item 3 of 3", online);
            Assert.Contains("Festival Picks", online);
        }

        [Fact]
        public void AFilmOnTodayOpensMoviePageWithItsDetails()
        {
            Run("tap Skip", "tap 5 mins");

            // Lines trims each line, so the exact-line checks below do not depend on indentation.
            var movie = Lines(Run("tap poster-1.png"));

            Assert.Contains("== MoviePage ==", movie);
            Assert.Contains("image: " + ApiAddress + "/media/poster-1.png", movie);
            Assert.Contains("Paper Boats (2016)", movie);
            Assert.Contains("[1] tap: Maren Lindqvist", movie);
            Assert.Contains("Animation", movie);
            Assert.Contains("3m", movie);
            Assert.Contains(movie, l => l.StartsWith("Two children race paper boats"));
            Assert.Contains(movie, l => l.StartsWith("A stop-motion short built from folded newspaper"));
            // In the fresh local folder the film has not been downloaded, so there is a download
            // button and no delete button.
            Assert.Contains(movie, l => l.EndsWith("button: download"));
            Assert.DoesNotContain(movie, l => l.EndsWith("button: delete"));
        }

        [Fact]
        public void AuthorLinkOpensBiographyAndFilmographyWhoseFilmsOpen()
        {
            Run("tap Skip", "tap 5 mins", "tap poster-1.png");

            var biography = Run("tap Maren Lindqvist");
            Assert.Contains("== AuthorPage", biography);
            Assert.Contains("Maren Lindqvist trained as an illustrator", biography);
            // The biography view shows no carousel; the filmography view shows one.
            Assert.DoesNotContain("carousel", biography);

            var filmography = Run("tap filmography");
            Assert.DoesNotContain("trained as an illustrator", filmography);
            // The filmography holds four films and opens on Paper Boats.
            Assert.Contains("carousel: item 1 of 4", filmography);
            Assert.Contains("Paper Boats (2016)", filmography);

            Assert.Contains("Moth (2019)", Run("swipe carousel left"));
            var movie = Run("tap Moth (2019)");
            Assert.Contains("== MoviePage", movie);
            Assert.Contains("A moth falls in love with a lighthouse lamp.", movie);

            // Back returns to the author page, and the biography can be shown again.
            Assert.Contains("trained as an illustrator", Run("back", "tap biography"));
        }

        [Fact]
        public void AuthorLinkOfflineToastsAndStaysOnTheFilm()
        {
            Run("tap Skip", "tap 5 mins", "tap poster-1.png", "offline");

            var text = Run("tap Maren Lindqvist");

            // The offline toast replaces the navigation, so the film's page stays on screen.
            Assert.Contains("[toast] No internet connection detected.", text);
            Assert.Contains("== MoviePage", text);
            Assert.DoesNotContain("== AuthorPage", text);
        }
    }
}
