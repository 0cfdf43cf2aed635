/*
 * Drives the app's home screen through the shared Phone driver and checks the logged output: the
 * tiles shown, where each tile leads, the exit dialog, and which ad units are requested. Start()
 * relaunches the app on the same storage, so tests can compare what one launch requests with what
 * the next launch requests.
 */
using System.Linq;
using Xunit;

namespace AreaCalc.Tests
{
    public class HomeTests : PhoneTest
    {
        [Fact]
        public void StartShowsTilesAndBarAndPreparesTheInterstitialOnTheNetworkOfTheLaunch()
        {
            string screen = Phone.Screen();
            // The screen text must contain each tile label, whatever their order.
            foreach (var tile in new[] { "GPS Area", "Saved Area", "Compass", "2D Area", "Leveler", "Unit Converter", "Volume", "Scale", "Settings", "Rate", "Feedback", "Other Apps" })
            {
                Assert.Contains(tile, screen);
            }
            // The first load of a process asks for the first unit, later loads for the repeat unit.
            Assert.Contains(Phone.Shown, l => l.StartsWith("Ad request: Google interstitial YOUR_ADMOB_INTERSTITIAL_"));

            // After Start(), Phone is the new run's driver, so Shown holds only that launch's
            // lines. The second launch expects a Facebook interstitial and the third a Google one
            // again.
            Start();
            Assert.Contains(Phone.Shown, l => l.StartsWith("Ad request: Facebook interstitial YOUR_FACEBOOK_INTERSTITIAL_"));
            Start();
            Assert.Contains(Phone.Shown, l => l.StartsWith("Ad request: Google interstitial YOUR_ADMOB_INTERSTITIAL_"));
        }

        /// <summary>
        /// The title can differ from the tile label, and both Compass and Leveler open the same
        /// "Compass &amp; leveler" page.
        /// </summary>
        [Theory]
        [InlineData("GPS Area", "GPS Area")]
        [InlineData("Saved Area", "Saved Area")]
        [InlineData("Compass", "Compass & leveler")]
        [InlineData("2D Area", "Other Area")]
        [InlineData("Leveler", "Compass & leveler")]
        [InlineData("Unit Converter", "Unit Converter")]
        [InlineData("Volume", "Volume Calculator")]
        [InlineData("Scale", "Scale")]
        [InlineData("Settings", "Settings")]
        [InlineData("Other Apps", "Other Apps")]
        public void EachTileOpensItsPageAndBackReturnsHome(string tile, string title)
        {
            Phone.Tap(tile);
            Assert.Equal(title, Phone.Page.Title);
            Phone.Back();
            // "Area Calculator" is the home page's title.
            Assert.Equal("Area Calculator", Phone.Page.Title);
        }

        [Fact]
        public void BackOnHomeAsksToExitNoStaysYesFinishes()
        {
            // Back on home opens a confirmation instead of leaving the app.
            Phone.Back();
            Assert.Contains("Exit from App?", Phone.Screen());
            Phone.Tap("no");
            Assert.DoesNotContain("Exit from App?", Phone.Screen());
            // "no" closed the dialog, so Back must open it again before "yes" can finish the app.
            Phone.Back();
            Phone.Tap("yes");
            Assert.True(Phone.Finished);
        }

        [Fact]
        public void EachBannerRequestsTheUnitItsSlotNames()
        {
            Phone.Tap("2D Area");
            // Only Google banners are kept, and Assert.Equal compares them in order, so the three
            // slots must request their units in this sequence.
            var google = Phone.Shown.Where(l => l.StartsWith("Ad request: Google banner")).ToList();
            Assert.Equal(new[]
            {
                "Ad request: Google banner YOUR_ADMOB_BANNER_UNIT_ID (no fill)",
                "Ad request: Google banner YOUR_ADMOB_EXIT_BANNER_UNIT_ID (no fill)",
                "Ad request: Google banner YOUR_ADMOB_MORE_BANNER_UNIT_ID (no fill)",
            }, google);

            // The relaunch runs on the same storage, and the Volume page is then expected to
            // request a Facebook banner of height 50.
            Start();
            Phone.Tap("Volume");
            Assert.Contains("Ad request: Facebook banner YOUR_FACEBOOK_MORE_BANNER_PLACEMENT_ID height 50 (no fill)", Phone.Shown);
        }
    }
}
