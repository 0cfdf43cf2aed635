using System;
using System.Collections.Generic;
using System.Globalization;

namespace AreaCalc.Helper
{
    /// <summary>
    /// Area and perimeter of a plot whose corners are "lat,lng" strings in drawing order.
    /// </summary>
    public class Calculations
    {
        /// <summary>Mean earth radius in metres.</summary>
        internal const double EarthRadius = 6371009;

        /// <summary>
        /// Area enclosed by the corners on the earth's sphere, in square metres, as text. Fewer than
        /// three corners enclose nothing and give "0".
        /// </summary>
        public string GetArea(List<string> points)
        {
            if (points.Count < 3)
            {
                return "0";
            }
            double sum = 0;
            for (int i = 0; i < points.Count; i++)
            {
                double[] a = Parse(points[i]);
                double[] b = Parse(points[(i + 1) % points.Count]);
                sum += GetDeviceInfo.ToRadians(b[1] - a[1]) *
                       (2 + Math.Sin(GetDeviceInfo.ToRadians(a[0])) + Math.Sin(GetDeviceInfo.ToRadians(b[0])));
            }
            return Math.Abs(sum * EarthRadius * EarthRadius / 2).ToString();
        }

        /// <summary>
        /// Metres round the corners, the closing side from the last corner to the first included.
        /// </summary>
        public string GetPerimeter(List<string> points)
        {
            double perimeter = 0;
            for (int i = 0; points.Count > 1 && i < points.Count; i++)
            {
                double[] a = Parse(points[i]);
                double[] b = Parse(points[(i + 1) % points.Count]);
                perimeter += GetDeviceInfo.GetDistanceBetweenPoints(a[0], a[1], b[0], b[1]);
            }
            return perimeter.ToString("0.##");
        }

        static double[] Parse(string point)
        {
            string[] parts = point.Split(',');
            return new[] { double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture) };
        }
    }
}
