/*
 * These tests drive the Discover tab through the device screen's text commands and assert on the
 * rendered text that Run returns for the last command. They cover the group titles and the
 * featured description, search and genre filtering and their clear controls, the view model's
 * loading when called directly, an unreachable API, and the short-search toast. Each test taps
 * Skip first to get from the start page to the home page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MinuteApp.ViewModels.Common;
using Prism.Ioc;
using Xamarin.Forms;
using Xunit;

namespace MinuteApp.Tests
{
    /// <summary>
    /// The Discover tab: its groups, search and genre filter, as the home page shows it.
    /// </summary>
    public class DiscoverTests : AppTest
    {
        /// <summary>
        /// The description is expected word for word, and only once on the screen.
        /// </summary>
        private const string Featured = "Hand-picked by our editors from this season's short film festivals: small stories, big ideas, and every one worth the minutes.";

        [Fact]
        public void DiscoverListsTheGroupsWithTheFeaturedDescriptionSecondAndAFilmOpens()
        {
            Run("tap Skip");

            var lines = Lines(Run("tap discover"));

            var titles = new[] { "Festival Picks", "Coffee Break Cinema", "Debut Documentaries", "Late Night" };
            // Where keeps the matching lines in screen order, so Equal fails if a title is
            // missing, repeated or out of order.
            Assert.Equal(titles, lines.Where(l => titles.Contains(l)));
            var groupLine = Array.IndexOf(lines, "Festival Picks");
            // The line right after the first group title holds a tappable image, and the featured
            // description comes next, so it is the group's second line.
            Assert.Contains("tap: image:", lines[groupLine + 1]);
            Assert.Equal(Featured, lines[groupLine + 2]);
            Assert.Single(lines, Featured);

            // The third film of a group is always a poster tile, which opens the film's page.
            var movie = Run("tap poster-5.png");
            Assert.Contains("== MoviePage", movie);
            Assert.Contains("Small Hours (2017)", movie);
        }

        [Fact]
        public void SearchAndGenreListTheirFilmsAndClearBringsTheGroupsBack()
        {
            Run("tap Skip", "tap discover");

            // A search of three or more characters replaces the groups with a results header and
            // the matching films.
            var search = Run("type search boat");
            Assert.Contains("Results for boat", search);
            Assert.Contains("Paper Boats", search);
            Assert.DoesNotContain("Festival Picks", search);

            // A search with no matches still shows its header but drops the earlier results.
            var none = Run("type search nothing like it");
            Assert.Contains("Results for nothing like it", none);
            Assert.DoesNotContain("Paper Boats", none);

            // Clearing restores the search placeholder and the groups, including the featured
            // description.
            var cleared = Run("tap clear search");
            Assert.Contains("(search films)", cleared);
            Assert.Contains("Festival Picks", cleared);
            Assert.Contains(Featured, cleared);
            Assert.DoesNotContain("Results for boat", cleared);

            // Both taps run, but only the screen after picking Comedy is checked.
            var comedy = Run("tap all genres", "tap Comedy");
            Assert.Contains("The Last Bus", comedy);
            Assert.Contains("Second Floor", comedy);
            Assert.Contains("Harbour Lights", comedy);
            Assert.DoesNotContain("Paper Boats", comedy);
            Assert.DoesNotContain("Festival Picks", comedy);

            // Clearing the genre brings back the "all genres" label and the groups, which do not
            // list Harbour Lights.
            var groups = Run("tap clear filter");
            Assert.Contains("all genres", groups);
            Assert.Contains("Festival Picks", groups);
            Assert.DoesNotContain("Harbour Lights", groups);

            var movie = Run("type search boat", "tap poster-1.png");
            Assert.Contains("== MoviePage", movie);
            Assert.Contains("Paper Boats (2016)", movie);
        }

        [Fact]
        public void TheGroupsLoadWhenDiscoverOpensBeforeTheGenresHaveLoaded()
        {
            Run("tap Skip");
            var discover = Container.Resolve<DiscoverTabContentViewModel>();
            Task populate = null;
            // Init and PopulateDataIfNeeded run on the main thread; the empty Run that follows
            // must execute the queued call, or populate stays null and the assert throws.
            Device.BeginInvokeOnMainThread(() =>
            {
                discover.Init(300, 200, 300, 400, 300, 400, new Thickness(0));
                populate = discover.PopulateDataIfNeeded();
            });
            Run("");

            // If the task faulted, its exception text becomes the failure message.
            Assert.True(populate.IsCompletedSuccessfully, populate.Exception?.ToString());
            // This is the same count as the four group titles in the first test.
            Assert.Equal(4, discover.MovieSections.Count);
        }

        [Fact]
        public void DiscoverStaysUpWithNoGroupsWhenTheApiCannotBeReached()
        {
            var api = Environment.GetEnvironmentVariable("MINUTE_API_URL");
            // Both calls on the app's side must reach a port where nothing listens; the finally
            // block restores the variable so later tests reach the shared API again.
            Environment.SetEnvironmentVariable("MINUTE_API_URL", ClosedAddress() + "/api/");
            try
            {
                Assert.Contains("== HomePage", Run("tap Skip"));
                var discover = Run("tap discover");

                // Discover still opens as the third carousel item even though no group loaded.
                Assert.Contains("carousel: item 3 of 3", discover);
                Assert.DoesNotContain("Festival Picks", discover);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MINUTE_API_URL", api);
            }
        }

        [Fact]
        public void SearchOfFewerThanThreeCharactersToastsAndKeepsTheGroups()
        {
            Run("tap Skip", "tap discover");

            // A two-character search is below the three-character minimum.
            var text = Run("type search ab");

            Assert.Contains("[toast] The search filter should be at least 3 characters", text);
            Assert.Contains("Festival Picks", text);
            Assert.DoesNotContain("Results for", text);
            Assert.DoesNotContain("clear search", text);
        }
    }
}
