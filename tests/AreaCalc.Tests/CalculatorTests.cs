using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace AreaCalc.Tests
{
    /// <summary>Each calculator page, reached from its tile, against its formula worked by hand.</summary>
    public class CalculatorTests : PhoneTest
    {
        /// <summary>
        /// Taps the tiles of path ("2D Area>Triangle"), types "name=value;…" (a switch name alone
        /// flips it), taps Calculate and checks "label=text;…".
        /// </summary>
        void Calculate(string path, string inputs, string expected)
        {
            // Tiles are tapped in path order, each leading to the next screen, so "2D
            // Area>Triangle>Triangle" takes three taps to reach the triangle page.
            foreach (var tile in path.Split('>'))
            {
                Phone.Tap(tile);
            }
            // An entry without '=' is a switch to flip; with more than one '=' only the text
            // between the first two is typed.
            foreach (var input in inputs.Split(';'))
            {
                var parts = input.Split('=');
                if (parts.Length == 1)
                    Phone.Toggle(parts[0]);
                else
                    Phone.Type(parts[0], parts[1]);
            }
            Phone.Tap("btnCalc");
            // Each expected pair must equal the label's text exactly, so "lblArea=12" fails if the
            // page shows "12.0".
            foreach (var pair in expected.Split(';').Select(e => e.Split('=')))
            {
                Assert.Equal(pair[1], Phone.Text(pair[0]));
            }
        }

        /// <summary>
        /// Worked examples: 6·4/2 = 12; sides 3, 4, 5 give Heron's √(6·3·2·1) = 6 and angle A =
        /// asin(3/5) = 36.87; the ellipse perimeter is π(3(3+2) − √((9+2)(3+6))) = π(15 − 9.950) =
        /// 15.865; a 90 degree sector of radius 2 is π·4/4 = 3.142, and after flipping btnDegree
        /// the 1.5 is taken as radians, 2²·1.5/2 = 3.
        /// </summary>
        [Theory]
        [InlineData("Triangle>Triangle", "txtBase=6;txtHeight=4", "lblArea=12")]
        [InlineData("Triangle>Triangle Sides", "txtA=3;txtB=4;txtC=5", "lblArea=6;lblPrem=12;lblAngleA=36.87;lblAngleB=53.13;lblAngleC=90")]
        [InlineData("Triangle>Equilateral triangle", "txtA=2", "lblArea=1.732;lblPrem=6;lblAlt=1.732;lblMed=1.732;lblangl=1.732;lblCircleOut=1.155;lblCircleIn=0.577")]
        [InlineData("Triangle>Isosceles triangle", "txtBase=5;txtHeight=6", "lblArea=12;lblPrem=16;lblAlt=4.8;lblAlt2=4;lblmedian=4.924;lblmedian2=4;lblAngleA=53.13;lblAngleB=73.74;lblAngleC=53.13")]
        [InlineData("Triangle>RightAngle triangle", "txtBase=3;txtHeight=4", "lblArea=6;lblPrem=12;lblAltA=3;lblAltB=4;lblAltC=2.4;lblmedianC=2.5;lblmedianA=3.606;lblmedianB=4.272;lblAngleA=53.13;lblAngleB=36.87;lblAngleC=90;lblCircleOut=2.5;lblCircleIn=1")]
        [InlineData("Square", "txtA=3", "lblArea=9;lbldia=4.243;lblPeri=12")]
        [InlineData("Rectangle", "txtA=3;txtB=4", "lblArea=12;lbldia=5;lblPeri=14")]
        [InlineData("Parallelogram", "txtA=5;txtB=2", "lblArea=10")]
        [InlineData("Trapezoid", "txtA=3;txtB=5;txtC=2", "lblArea=8")]
        [InlineData("Circle", "txtA=2", "lblArea=12.566;lbldia=4;lblPeri=12.566")]
        [InlineData("Ellipse", "txtA=3;txtB=2", "lblArea=18.85;lblPeri=15.865")]
        [InlineData("pentagon", "txtA=2", "lblArea=6.882")]
        [InlineData("Hexagon", "txtA=2", "lblArea=10.392")]
        [InlineData("Heptagon", "txtA=1", "lblArea=3.634")]
        [InlineData("Octagon", "txtA=1", "lblArea=4.828")]
        [InlineData("Ring", "txtA=3;txtB=2", "lblArea=15.708")]
        [InlineData("Circle Sector", "txtA=2;txtB=90", "lblArea=3.142")]
        [InlineData("Circle Sector", "txtA=2;txtB=1.5;btnDegree", "lblArea=3")]
        public void AreaPages(string path, string inputs, string expected) => Calculate("2D Area>" + path, inputs, expected);

        /// <summary>
        /// Worked examples: the hollow cylinder is π(3² − 2²)·4 = 62.832 and the cube's diagonal
        /// 2√3 = 3.464; a spherical slice of radius 3 is (2/3)·27·θ, so 90 degrees gives 9π, shown
        /// unrounded as 28.274333882308138, while 0.5 radians after flipping btnDegree gives 9.
        /// </summary>
        [Theory]
        [InlineData("Cylinder", "txtRadius=2;txtHeight=3", "lblResult=37.699;lblArea=62.832")]
        [InlineData("Hollow Cylinder", "txtRadius=3;txtInnerRadius=2;txtHeight=4", "lblResult=62.832;lblAreaInner=50.265;lblAreaOuter=75.398;lblAreabase=15.708;lblAreaTotal=157.08")]
        [InlineData("Filled Cylinder", "txtRadius=2;txtLength=10;txtDepth=1", "lblResult=24.567")]
        [InlineData("Barrel", "txtBase=1;txtwidth=2;txtHeight=3", "lblResult=28.274")]
        [InlineData("Cone", "txtRadius=3;txtHeight=4", "lblResult=37.699;lblArea=75.398")]
        [InlineData("Truncated cone", "txtRadius=2;txtLength=1;txtHeight=3", "lblResult=21.991;lblArea=45.512")]
        [InlineData("Cube", "txtLength=2", "lblResult=8;lblArea=24;lbldia=3.464")]
        [InlineData("Rectangle Cuboid", "txtLength=2;txtHeight=3;txtWidth=4.5", "lblResult=27;lblArea=57;lbldia=5.766")]
        [InlineData("Square Pyramid", "txtBase=6;txtHeight=4", "lblResult=48;lblArea=96")]
        [InlineData("Rectangle Pyramid", "txtBase=6;txtwidth=8;txtHeight=4", "lblResult=64;lblArea=121.941")]
        [InlineData("Frustum Pyramid", "txtBase=16;txtwidth=4;txtHeight=3", "lblResult=28;lblArea=3.162")]
        [InlineData("Prism", "txtRadius=3;txtLength=4;txtDepth=5;txtHeight=10", "lblResult=60;lblArea=132")]
        [InlineData("Sphere", "txtRadius=3", "lblResult=113.097;lblArea=113.097")]
        [InlineData("Spherical Cap", "txtRadius=5;txtHeight=2", "lblResult=54.454;lblArea=113.097")]
        [InlineData("Spherical segment", "txtRadius=3;txtLength=4;txtHeight=2", "lblResult=82.729")]
        [InlineData("Spherical slice", "txtLength=3;txtHeight=90", "lblResult=28.274333882308138")]
        [InlineData("Spherical slice", "txtLength=3;txtHeight=0.5;btnDegree", "lblResult=9")]
        [InlineData("Ellipsoid", "txtRadius=1;txtLength=2;txtDepth=3", "lblResult=25.133;lblArea=48.937")]
        [InlineData("Torus", "txtBase=3;txtHeight=1", "lblResult=59.218")]
        public void VolumePages(string path, string inputs, string expected) => Calculate("Volume>" + path, inputs, expected);

        /// <summary>
        /// Each case first leaves the field empty with the other one set to 2, then types "2..5",
        /// which is not a number, and expects each message word for word.
        /// </summary>
        [Theory]
        [InlineData("2D Area>Rectangle", "txtA", "txtB", "Enter sied (a).", "Enter valid side(a).")]
        [InlineData("Volume>Cylinder", "txtRadius", "txtHeight", "Enter radius(r).", "Enter valid radius(r).")]
        public void EmptyAndInvalidFieldsAreNamed(string path, string field, string other, string empty, string invalid)
        {
            foreach (var tile in path.Split('>'))
            {
                Phone.Tap(tile);
            }
            Phone.Type(other, "2");
            Phone.Tap("btnCalc");
            Assert.Equal(empty, Phone.Text("lblMessage"));
            // OK closes the first message before the field is retyped.
            Phone.Tap("OK");
            Phone.Type(field, "2..5");
            Phone.Tap("btnCalc");
            Assert.Equal(invalid, Phone.Text("lblMessage"));
        }

        [Fact]
        public void AHollowCylinderNeedsTheOuterRadiusLarger()
        {
            // Inner radius 3 against outer 2 must be refused with a message rather than a volume
            // of π(4 − 9)·4.
            Calculate("Volume>Hollow Cylinder", "txtRadius=2;txtInnerRadius=3;txtHeight=4", "lblMessage=Outer radius must be greater than inner radius.");
        }

        /// <summary>
        /// Finds the single list row "unit | value" and parses the value in the invariant culture;
        /// Single fails when the unit has no row or more than one, and unit.Length + 3 skips the
        /// unit and " | ".
        /// </summary>
        double Row(string unit)
        {
            var row = Phone.RowTexts("listview").Single(r => r.StartsWith(unit + " | "));
            return double.Parse(row.Substring(unit.Length + 3), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The precision 5 rounds both sides to five decimals; e.g. 1 mile is 1609.344 m, 100 °C is
        /// 100·9/5 + 32 = 212 °F, 0 K is −273.15 °C, 36 km/h is 36/3.6 = 10 m/s and a kilobyte
        /// counts as 1024·8 = 8192 bits.
        /// </summary>
        [Theory]
        [InlineData("Length", "Mile", "1", "Meter", 1609.344)]
        [InlineData("Temperature", "Celsius", "100", "Fahrenheit", 212)]
        [InlineData("Temperature", "Kelvin", "0", "Celsius", -273.15)]
        [InlineData("Area", "Hectare", "1", "Acre", 2.4710538)]
        [InlineData("Volume", "US Gallon", "1", "Liter", 3.78541)]
        [InlineData("Time", "Hour", "2", "Second", 7200)]
        [InlineData("Weight", "Gram", "2000", "Pound", 4.4092488)]
        [InlineData("Data Storage", "Kilobyte", "1", "Bit", 8192)]
        [InlineData("Angle", "Degree", "180", "Radian", Math.PI)]
        [InlineData("Speed", "kilometer/hour", "36", "meter/second", 10)]
        [InlineData("Pressure", "Atmosphere", "1", "Pascal", 101325)]
        public void UnitPagesConvertIntoEveryUnit(string tile, string from, string value, string to, double expected)
        {
            Phone.Tap("Unit Converter");
            Phone.Tap(tile);
            Phone.Pick("picker", from);
            Phone.Type("txtValue", value);
            Assert.Equal(expected, Row(to), 5);
            // The list also holds a row for the unit converted from, which must give back the
            // typed value to nine decimals.
            Assert.Equal(double.Parse(value, CultureInfo.InvariantCulture), Row(from), 9);
        }

        [Fact]
        public void AnEmptiedValueBecomesZero()
        {
            Phone.Tap("Unit Converter");
            Phone.Tap("Length");
            // Clearing the field writes 0 back into it, and the rows follow, so Kilometer reads 0.
            Phone.Type("txtValue", "");
            Assert.Equal("0", Phone.Text("txtValue"));
            Assert.Equal(0, Row("Kilometer"));
        }

        [Fact]
        public void NumbersConvertBetweenBasesHexLettersIncluded()
        {
            Phone.Tap("Unit Converter");
            Phone.Tap("Number");
            Phone.Pick("picker", "Hexadecimal");
            Phone.Type("txtValue", "ff");
            // ff is 255: binary 11111111, octal 377, and base 3 100110, since 243 + 9 + 3 = 255.
            var rows = Phone.RowTexts("listview");
            Assert.Contains("Decimal | 255", rows);
            Assert.Contains("Binary | 11111111", rows);
            Assert.Contains("Octal | 377", rows);
            Assert.Contains("Base 3 | 100110", rows);

            Phone.Pick("picker", "Binary");
            // Changing the base empties the value; typing "1012" into Binary keeps only "101",
            // since 2 is no binary digit, and 101 is 5 in hexadecimal.
            Assert.Equal("", Phone.Text("txtValue"));
            Phone.Type("txtValue", "1012");
            Assert.Equal("101", Phone.Text("txtValue"));
            Assert.Contains("Hexadecimal | 5", Phone.RowTexts("listview"));

            Phone.Pick("picker", "Decimal");
            // In Decimal the minus sign and the letter are dropped too, leaving 12, which is
            // binary 1100.
            Phone.Type("txtValue", "-12x");
            Assert.Equal("12", Phone.Text("txtValue"));
            Assert.Contains("Binary | 1100", Phone.RowTexts("listview"));
        }
    }
}
