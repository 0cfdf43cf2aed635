using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xunit;

namespace AreaCalc.Tests
{
    /// <summary>The pages that talk to the device: sensors, location and the addresses it opens.</summary>
    public class DeviceTests : PhoneTest
    {
        [Fact]
        public void TheCompassShowsAndTurnsToTheHeadingWithTheOtherReadingsAndTheLocation()
        {
            // The fix is typed before the page opens, and the last two labels checked below must
            // show it.
            Phone.Gps(28.61, 77.21);
            Phone.Tap("Compass");
            Phone.Compass(123.4);
            // The label shows whole degrees, so 123.4 becomes 123; after the 600 wait the back
            // image is turned by the negated heading.
            Assert.Equal("123 Degree", Phone.Text("lblx"));
            Phone.Wait(600);
            Assert.Equal(-123, Phone.Find<Image>("imgBack").Rotation);
            Phone.Magnetometer(10, 20, 30);
            Phone.Accelerometer(0.1, 0.2, 0.9);
            Assert.Equal(new[] { "10", "20", "30", "0.1", "0.2", "0.9", "28.61", "77.21" }, new[]
            {
                "lblMagneticFieldX", "lblMagneticFieldY", "lblMagneticFieldZ", "lblOrientationX", "lblOrientationY", "lblOrientationZ", "lblLat", "lblLng"
            }.Select(Phone.Text));
        }

        [Fact]
        public void ACompassPageThatWasLeftIsFreedAndTheNextOneReadsTheSensors()
        {
            // The helper is kept out of line so no local here holds the page; only the
            // WeakReference it returns points at it.
            var left = OpenTurnAndLeaveTheCompass();
            // The navigation's own continuation lets go of the page soon; the sensors must not hold it.
            for (int i = 0; i < 50 && left.IsAlive; i++)
            {
                // Up to 50 rounds of 20 ms give the page about a second to be collected before the
                // assert fails.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                System.Threading.Thread.Sleep(20);
            }
            Assert.False(left.IsAlive, "the sensors still hold the page that was left");
            Phone.Tap("Compass");
            Phone.Compass(10);
            Phone.Wait(600);
            Assert.Equal("10 Degree", Phone.Text("lblx"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        WeakReference OpenTurnAndLeaveTheCompass()
        {
            Phone.Tap("Compass");
            Phone.Compass(123.4);
            Phone.Wait(600);
            // Taken after the page has handled a reading, so its sensor handlers are in place when
            // it is left.
            var page = new WeakReference(Phone.Page);
            Phone.Back();
            return page;
        }

        [Fact]
        public void TheLevelerMovesTheBubbleWithTheTiltAndKeepsItInside()
        {
            Phone.Tap("Leveler");
            // The leveler page has no lblx, so Find throws InvalidOperationException.
            Assert.Throws<System.InvalidOperationException>(() => Phone.Find<Label>("lblx"));
            // x 0.5 gives 65 + 0.5·65 − 12.5 = 85, and y −0.5 also gives 85, the y tilt counting
            // the other way.
            Phone.Accelerometer(0.5, -0.5, 0.7);
            Assert.Equal("0.5", Phone.Text("lblOrientationX"));
            // Half the level's 130 is the centre and one unit of tilt; the bubble is 25 wide.
            Assert.Equal(new Rectangle(85, 85, 25, 25), AbsoluteLayout.GetLayoutBounds(Phone.Find<Image>("imgBubble")));
            // A tilt of 3 would put the bubble at 65 + 195 − 12.5 = 247.5 across and −142.5 down;
            // it is held at 130 − 25 = 105 and at 0.
            Phone.Accelerometer(3, 3, 0);
            Assert.Equal(new Rectangle(105, 0, 25, 25), AbsoluteLayout.GetLayoutBounds(Phone.Find<Image>("imgBubble")));
        }

        [Fact]
        public void RateAndFeedbackOpenTheStoreAndTheMailAddress()
        {
            Phone.Tap("Rate");
            Phone.Tap("Feedback");
            // Only the lines beginning "Opened" are compared, in tap order: the store page first,
            // then a mailto address carrying subject and body.
            Assert.Equal(new[]
            {
                "Opened: https://play.google.com/store/apps/details?id=example.areacalculator",
                "Opened: mailto:feedback@areacalc.example?subject=Area Calculator feedback&body= Type your feedback/Suggestion .",
            }, Phone.Shown.Where(l => l.StartsWith("Opened")));
        }

        [Fact]
        public void OtherAppsListsFiveAppsAndOpensTheStoreAddressOfOne()
        {
            Phone.Tap("Other Apps");
            Assert.Equal(5, Phone.RowTexts("listview").Count);
            Phone.Tap("World Clock");
            Assert.Contains("Opened: https://play.google.com/store/apps/details?id=clock.obvotec.in", Phone.Shown);
        }
    }
}
