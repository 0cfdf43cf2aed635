/*
 * Tests the helper classes directly, without the phone. Calculations is checked for area and
 * perimeter from comma-separated point strings, AreaUnits for conversion between units, and
 * SavedData for storage under a temporary HOME. Test parallelization is disabled because PhoneTest
 * and SavedDataTests both change the HOME variable for the whole process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AreaCalc.Helper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AreaCalc.Tests
{
    public class CalculationsTests
    {
        // 0.001 degree of longitude or latitude at the equator is R * pi / 180 / 1000 metres.
        static readonly double Side = 6371009 * Math.PI / 180 / 1000;

        /// <summary>
        /// A square of 0.001 degree a side at the equator, listed corner by corner.
        /// </summary>
        static readonly List<string> Square = new List<string> { "0,0", "0,0.001", "0.001,0.001", "0.001,0" };

        [Fact]
        public void SquareNearTheEquatorHasSideSquaredAndFourSides()
        {
            var calc = new Calculations();
            // The area tolerance is 0.1 % of the expected value. The perimeter may differ by 0.01
            // m.
            Assert.Equal(Side * Side, double.Parse(calc.GetArea(Square)), Side * Side * 0.001);
            Assert.Equal(4 * Side, double.Parse(calc.GetPerimeter(Square)), 0.01);
        }

        [Fact]
        public void TriangleIsHalfTheSquareWhicheverWayItIsDrawn()
        {
            var calc = new Calculations();
            var triangle = new List<string> { "0,0", "0,0.001", "0.001,0.001" };
            double half = Side * Side / 2;
            Assert.Equal(half, double.Parse(calc.GetArea(triangle)), half * 0.001);
            // Reversing the order flips the winding, and the area must stay positive and equal.
            triangle.Reverse();
            Assert.Equal(half, double.Parse(calc.GetArea(triangle)), half * 0.001);
            // The perimeter includes the closing edge: two sides plus a diagonal of √2 · Side.
            Assert.Equal((2 + Math.Sqrt(2)) * Side, double.Parse(calc.GetPerimeter(triangle)), 0.05);
        }

        [Fact]
        public void FewerThanThreePointsEncloseNothing()
        {
            var calc = new Calculations();
            // Two points give area "0", but their perimeter counts the edge both ways, 2 · Side.
            Assert.Equal("0", calc.GetArea(new List<string> { "0,0", "0,0.001" }));
            Assert.Equal(2 * Side, double.Parse(calc.GetPerimeter(new List<string> { "0,0", "0,0.001" })), 0.01);
            // A single point gives a perimeter of "0".
            Assert.Equal("0", calc.GetPerimeter(new List<string> { "0,0" }));
        }
    }

    public class AreaUnitsTests
    {
        [Fact]
        public void SquareMetresGoIntoEveryUnit()
        {
            // 10000 m² is converted into every unit, with index 0 being square metres, so list[0]
            // returns the input unchanged.
            var list = AreaUnits.GetAreaList(10000);
            Assert.Equal("Square Meter", AreaUnits.GetList()[0].UnitName);
            Assert.Equal(10000, list[0].Area);
            // The third argument is an int here, so it gives decimal places of precision, not a
            // tolerance.
            Assert.Equal(1, list.Single(u => u.UnitName == "Hectare").Area, 9);
            Assert.Equal(2.4710538, list.Single(u => u.UnitName == "Acre").Area, 6);
            Assert.Equal(AreaUnits.GetList().Count, list.Count);
        }

        [Fact]
        public void AnAmountInOneUnitComesBackInEveryUnit()
        {
            int acre = AreaUnits.GetList().FindIndex(u => u.UnitName == "Acre");
            // The second argument is the source unit's index. So 1 acre comes back as 4046.8564224
            // m² and 43560 square feet.
            var list = AreaUnits.GetAreaList(1, acre);
            Assert.Equal(4046.8564224, list[0].Area, 6);
            Assert.Equal(1, list[acre].Area, 9);
            Assert.Equal(43560, list.Single(u => u.UnitName == "Square Feet").Area, 3);
            // GetArea converts square metres into the unit at the given index.
            Assert.Equal(1, AreaUnits.GetArea(4046.8564224, acre), 9);
            Assert.Equal("ac", AreaUnits.GetAreaUnitSymbol(acre));
        }
    }

    public class SavedDataTests : IDisposable
    {
        readonly string home = Path.Combine(Path.GetTempPath(), "areacalc-" + Guid.NewGuid());
        readonly string oldHome = Environment.GetEnvironmentVariable("HOME");

        public SavedDataTests()
        {
            Environment.SetEnvironmentVariable("HOME", home);
            // On Unix, Personal resolves from HOME. DoNotVerify returns the path even though it
            // does not exist yet, so it is created here.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HOME", oldHome);
            Directory.Delete(home, true);
        }

        static AreaData Plot(string name, params string[] lats)
        {
            // Every pin gets longitude "77.2". The test only varies latitudes.
            return new AreaData { Areaname = name, Pins = lats.Select(l => new LatLng { Lat = l, Lng = "77.2" }).ToList() };
        }

        [Fact]
        public void SaveCheckListOverwriteAndDelete()
        {
            var saved = new SavedData();
            Assert.Empty(saved.GetSavedArea());
            // A name containing "/" must still be stored and listed as one plot.
            Assert.False(saved.CheckFileName("Farm/North"));

            saved.SaveMyArea(Plot("Farm/North", "28.1", "28.2", "28.3"));
            saved.SaveMyArea(Plot("Garden", "28.5", "28.6", "28.7"));
            Assert.True(saved.CheckFileName("Farm/North"));
            Assert.Equal(new[] { "Farm/North", "Garden" }, saved.GetSavedArea().Select(a => a.Areaname));

            // Saving under an existing name replaces that plot's pins instead of adding a second
            // "Garden", which Single would reject.
            saved.SaveMyArea(Plot("Garden", "29.5", "29.6", "29.7", "29.8"));
            var garden = saved.GetSavedArea().Single(a => a.Areaname == "Garden");
            Assert.Equal(new[] { "29.5", "29.6", "29.7", "29.8" }, garden.Pins.Select(p => p.Lat));

            // Deleting one plot must leave the others listed.
            saved.DeleteFileName("Farm/North");
            Assert.False(saved.CheckFileName("Farm/North"));
            Assert.Equal(new[] { "Garden" }, saved.GetSavedArea().Select(a => a.Areaname));
        }
    }
}
