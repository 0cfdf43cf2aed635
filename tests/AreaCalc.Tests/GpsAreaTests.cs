/*
 * Exercises the GPS area page: marking points by map clicks or typed coordinates, moving and
 * deleting them, the area and perimeter it shows, saved settings, saving and reopening plots, and
 * the report. Most tests mark the same square with sides of 0.001 degree at the equator and
 * compare the results with Side, that side's length in metres. Markers read back as
 * "number:lat,lng", so renumbering after a delete is visible. Settings and saved plots are kept by
 * the app and read back by a later page.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace AreaCalc.Tests
{
    public class GpsAreaTests : PhoneTest
    {
        // 0.001 degree at the equator, in metres.
        static readonly double Side = 6371009 * Math.PI / 180 / 1000;

        /// <summary>
        /// Clicks the corners in turn, so markers 1 to 4 go round the square; each side is Side ≈
        /// 111.195 m, the area about 12364.35 m² and the perimeter about 444.78 m.
        /// </summary>
        void OpenMapAndMarkSquare()
        {
            Phone.Tap("GPS Area");
            Phone.MapClick(0, 0);
            Phone.MapClick(0, 0.001);
            Phone.MapClick(0.001, 0.001);
            Phone.MapClick(0.001, 0);
        }

        (string Unit, double Area, double Perimeter) AreaLabel()
        {
            // The label must read "Area(unit):value , Perimeter(m):value"; [\d.]+ takes only
            // digits and dots, so a comma decimal mark or a minus sign fails the match, and the
            // label text becomes the failure message.
            var match = Regex.Match(Phone.Text("lblArea"), @"^Area\((.+)\):([\d.]+) , Perimeter\(m\):([\d.]+)$");
            Assert.True(match.Success, Phone.Text("lblArea"));
            return (match.Groups[1].Value, double.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture), double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture));
        }

        string[] Markers() => Phone.Markers();

        /// <summary>
        /// Tapping OK after the check closes the message so the next step reaches the page.
        /// </summary>
        void AssertMessage(string message)
        {
            Assert.Equal(message, Phone.Text("lblMessage"));
            Phone.Tap("OK");
        }

        [Fact]
        public void MarkingAPlotNumbersTheMarkersDrawsTheOutlineAndShowsAreaAndPerimeter()
        {
            Phone.Tap("GPS Area");
            Phone.MapClick(0, 0);
            Phone.MapClick(0, 0.001);
            // With two points, each of the three buttons refuses and shows the same message.
            foreach (var button in new[] { "save", "showarea", "report" })
            {
                Phone.Tap(button);
                AssertMessage("Map should have atleast three points.");
            }
            Phone.MapClick(0.001, 0.001);
            Phone.MapClick(0.001, 0);

            Assert.Equal(new[] { "1:0,0", "2:0,0.001", "3:0.001,0.001", "4:0.001,0" }, Markers());
            // One outline is drawn, through all four points.
            Assert.Equal(new[] { 4 }, Phone.Outlines());
            var (unit, area, perimeter) = AreaLabel();
            Assert.Equal("m²", unit);
            // 0.05 is an absolute tolerance on about 12364.35 m², and 0.01 one on the perimeter of
            // 4·Side.
            Assert.Equal(Side * Side, area, 0.05);
            Assert.Equal(4 * Side, perimeter, 0.01);
        }

        [Fact]
        public void TheAreaUnitAndMapTypeSavedInSettingsAreKeptAndUsedByTheNextPlot()
        {
            Phone.Tap("Settings");
            Phone.Pick("pickerAreaUnit", "Hectare");
            Phone.Pick("pickerMapType", "Satellite");
            Phone.Tap("savebutton");
            AssertMessage("Settings saved");
            Phone.Tap("Settings");
            // The pickers reopen at the saved choices: index 2 for Hectare and 1 for Satellite.
            Assert.Equal(2, Phone.Find<Xamarin.Forms.Picker>("pickerAreaUnit").SelectedIndex);
            Assert.Equal(1, Phone.Find<Xamarin.Forms.Picker>("pickerMapType").SelectedIndex);
            Phone.Back();

            OpenMapAndMarkSquare();
            Assert.Equal(Android.Gms.Maps.GoogleMap.MapTypeSatellite, Phone.Map().MapType);
            var (unit, area, _) = AreaLabel();
            Assert.Equal("ha", unit);
            // Hectares divide square metres by 10000, about 1.24 once both sides are rounded to
            // two decimals.
            Assert.Equal(Side * Side / 10000, area, 2);
        }

        [Fact]
        public void APointAddedByCoordinatesIsCheckedThenMarkedAndCentred()
        {
            Phone.Tap("GPS Area");
            Phone.Tap("addpoint");
            var steps = new (string Lat, string Lng, string Message)[]
            {
                ("", "", "Enter Latitude"),
                ("28.6", "", "Enter Longitude"),
                ("north", "77.2", "Invalid Latitude"),
                ("28.6", "east", "Invalid Longitude"),
                ("90.5", "77.2", "Latitude must be between -90 to 90"),
                ("28.6", "-180.5", "Longitude must be between -180 to 180"),
            };
            // The dialog stays open after each refusal, and each step types both fields, replacing
            // what the step before left.
            foreach (var (lat, lng, message) in steps)
            {
                Phone.Type("txtLat", lat);
                Phone.Type("txtLng", lng);
                Phone.Tap("btnOK");
                Assert.Equal(message, Phone.Text("lblMessage"));
            }
            // Latitude still holds 28.6 from the last step, so only the longitude is corrected
            // before the point is accepted.
            Phone.Type("txtLng", "77.2");
            Phone.Tap("btnOK");

            Assert.Equal(new[] { "1:28.6,77.2" }, Markers());
            // The new marker is numbered 1 and the camera is centred on it to nine decimals.
            Assert.Equal(28.6, Phone.Map().CameraPosition.Target.Latitude, 9);
            Assert.Equal(77.2, Phone.Map().CameraPosition.Target.Longitude, 9);
        }

        [Fact]
        public void APinCanBeDeletedOrFineTunedAndTheFineTuneKeptOrUndone()
        {
            OpenMapAndMarkSquare();
            Phone.MarkerClick(2);
            Assert.Equal("2", Phone.Text("lblMarkerLabel"));
            // After marker 2 is deleted the later points move up: the former 3 and 4 become 2 and
            // 3.
            Phone.Tap("Delete");
            Assert.Equal(new[] { "1:0,0", "2:0.001,0.001", "3:0.001,0" }, Markers());

            Phone.MarkerClick(1);
            Phone.Tap("Fine Tune");
            // Picking point 3 makes it follow the camera; cancel puts it back at 0.001,0.
            Phone.Pick("pickPoint", "3");
            Phone.Camera(0.002, 0);
            Assert.Equal("3:0.002,0", Markers()[2]);
            Phone.Tap("cancel");
            Assert.Equal("3:0.001,0", Markers()[2]);

            // The second fine-tune, confirmed by tick, moves point 1, the marker clicked, not the
            // 3 picked before cancel, and the main bar shows again.
            Phone.Tap("finetune");
            Phone.Camera(-0.001, 0);
            Phone.Tap("tick");
            Assert.Equal(new[] { "1:-0.001,0", "2:0.001,0.001", "3:0.001,0" }, Markers());
            Assert.True(Phone.Find<Xamarin.Forms.StackLayout>("tblMainBar").IsVisible);
        }

        [Fact]
        public void TheDeleteDialogRemovesOnlyTheTickedPoints()
        {
            OpenMapAndMarkSquare();
            Phone.Tap("cancel");
            Assert.Equal(new[] { "[on] | 1", "[on] | 2", "[on] | 3", "[on] | 4" }, Phone.RowTexts("ItemsListView"));
            // Rows count from zero here: toggling rows 1 and 3 touches points 2 and 4, the two
            // that Delete removes, leaving the first and third renumbered 1 and 2.
            Phone.Toggle("ItemsListView", 1);
            Phone.Toggle("ItemsListView", 3);
            Phone.Tap("Delete");
            Assert.Equal(new[] { "1:0,0", "2:0.001,0.001" }, Markers());
        }

        [Fact]
        public void TheAreaPopupListsEveryUnitWithItsValue()
        {
            OpenMapAndMarkSquare();
            Phone.Tap("showarea");
            var rows = Phone.RowTexts("listviewArea");
            // One row for each area unit in AreaUnits.GetList; the hectare value is parsed in the
            // current culture and compared to four decimals.
            Assert.Equal(AreaCalc.Helper.AreaUnits.GetList().Count, rows.Count);
            var hectare = rows.Single(r => r.StartsWith("Hectare | ")).Split(" | ")[1];
            Assert.Equal(Side * Side / 10000, double.Parse(hectare), 4);
            Phone.Tap("Close");
            Assert.DoesNotContain("listviewArea", Phone.Screen());
        }

        [Fact]
        public void APlacePickedInTheSearchMovesTheMap()
        {
            Phone.Tap("GPS Area");
            Phone.Tap("search");
            // The search opens the places screen; the place typed back moves the camera to its
            // coordinates.
            Assert.Contains("Opened screen: Places autocomplete", Phone.Shown);
            Phone.Place(51.5, -0.12, "London");
            Assert.Equal(51.5, Phone.Map().CameraPosition.Target.Latitude, 9);
            Assert.Equal(-0.12, Phone.Map().CameraPosition.Target.Longitude, 9);
        }

        [Fact]
        public void SavingANewPlotAsksANameAndAReopenedOneKeepsItsOwn()
        {
            OpenMapAndMarkSquare();
            // A plot named Garden is stored directly through SavedData first, so typing Garden
            // meets the duplicate-name check.
            new AreaCalc.Helper.SavedData().SaveMyArea(new AreaCalc.Helper.AreaData { Areaname = "Garden", Pins = new() });
            Phone.Tap("save");
            Phone.Tap("btnSaveArea");
            Assert.Equal("Enter Area name", Phone.Text("lblSaveMessage"));
            Phone.Type("txtAreaName", "Garden");
            Phone.Tap("btnSaveArea");
            Assert.Equal("Area name already exists.", Phone.Text("lblSaveMessage"));
            Phone.Type("txtAreaName", "Farm");
            Phone.Tap("btnSaveArea");
            AssertMessage("Data Saved.");
            // Once the plot is named, a save after a new point is stored without asking for a name
            // again.
            Phone.MapClick(-0.001, 0);
            Phone.Tap("save");
            AssertMessage("Data Saved.");

            Phone.Back();
            Phone.Tap("Saved Area");
            Phone.Tap("Farm");
            Phone.MapClick(-0.002, 0);
            Phone.Tap("save");
            AssertMessage("Data Saved.");
            // The stored Farm keeps six latitudes as strings in marking order: the four corners,
            // the point added after the first save and the one added after reopening.
            var farm = new AreaCalc.Helper.SavedData().GetSavedArea().Single(a => a.Areaname == "Farm");
            Assert.Equal(new[] { "0", "0", "0.001", "0.001", "-0.001", "-0.002" }, farm.Pins.Select(p => p.Lat));
        }

        [Fact]
        public void MyAreaListsOpensReportsAndDeletesSavedPlots()
        {
            Phone.Tap("Saved Area");
            // With nothing saved, the list page shows this message.
            AssertMessage("You do not have any saved area.");
            Phone.Back();
            OpenMapAndMarkSquare();
            Phone.Tap("save");
            Phone.Type("txtAreaName", "Farm");
            Phone.Tap("btnSaveArea");
            Phone.Back();

            Phone.Tap("Saved Area");
            // The row holds the name and two image cells; tapping the name opens the plot on the
            // GPS Area page with its four markers and the same area.
            Assert.Equal(new[] { "Farm | [report.png] | [delete.png]" }, Phone.RowTexts("lstMyArea"));
            Phone.Tap("Farm");
            Assert.Equal("GPS Area", Phone.Page.Title);
            Assert.Equal(4, Markers().Length);
            Assert.Equal(Side * Side, AreaLabel().Area, 0.05);
            Phone.Back();

            Phone.Tap("report");
            Assert.Equal("Report", Phone.Page.Title);
            Phone.Back();
            // No keeps the plot; Yes removes it.
            Phone.Tap("delete");
            Phone.Tap("No");
            Assert.Single(Phone.RowTexts("lstMyArea"));
            Phone.Tap("delete");
            Phone.Tap("Yes");
            Assert.Empty(Phone.RowTexts("lstMyArea"));
        }

        [Theory]
        [InlineData("")]
        [InlineData("de-DE")]
        public void TheReportTabulatesPointsSidesAreaPerimeterAndDiagonals(string culture)
        {
            // Where the decimal mark is a comma the points still read back as they were marked.
            var deviceCulture = CultureInfo.CurrentCulture;
            // The empty name gives the invariant culture; de-DE writes decimals with a comma.
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            try
            {
                OpenMapAndMarkSquare();
                Phone.Tap("report");
                string report = Phone.Screen();
                // The expected rows are interpolated in the current culture, so under de-DE Side
                // reads 111,2 while the point rows stay 0.001; each side row gives metres, feet as
                // metres·3.281 (about 364.83), then 90, 0 or 180 for sides running east, north and
                // south, and the diagonal 1,3 is Side·√2 ≈ 157.25.
                foreach (var row in new[]
                {
                    "1 | 0 | 0", "4 | 0.001 | 0",
                    $"1,2 | {Side:0.##} | {Side * 3.281:0.##} | 90",
                    $"2,3 | {Side:0.##} | {Side * 3.281:0.##} | 0",
                    $"4,1 | {Side:0.##} | {Side * 3.281:0.##} | 180",
                    $"Square Meter | {Side * Side:0.####}",
                    $"Perimeter (m) | {4 * Side:0.##}", $"Perimeter (Km) | {4 * Side / 1000:0.##}",
                    $"1,3 | {Side * Math.Sqrt(2):0.##} |",
                })
                {
                    Assert.Contains(row, report);
                }
            }
            finally
            {
                // Restored in finally so a failing row does not leave de-DE set for later tests.
                CultureInfo.CurrentCulture = deviceCulture;
            }
        }
    }
}
