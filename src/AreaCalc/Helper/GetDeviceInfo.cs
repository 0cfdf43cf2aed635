/*
 * Gives the pages one static entry point: ad, rating, exit, place-search and PDF-path calls go to
 * the platform's IDeviceHelper, and distances are computed here from degree coordinates.
 * Calculations uses GetDistanceBetweenPoints and ToRadians for its perimeter and area sums.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AreaCalc.Helper
{
    /// <summary>
    /// Static entry for the pages: device work goes to the platform's IDeviceHelper, plain maths is
    /// done here.
    /// </summary>
    public static class GetDeviceInfo
    {
        /// <summary>
        /// Looked up from DependencyService on every access rather than kept, so the platform
        /// registration must exist before any call here.
        /// </summary>
        static IDeviceHelper DeviceHelper => DependencyService.Get<IDeviceHelper>();

        public static void PrepareInterstitialAd()
        {
            DeviceHelper.PrepareInterstitialAd();
        }

        public static void ShowInterstitialAd()
        {
            DeviceHelper.ShowInterstitialAd();
        }

        public static void RateME()
        {
            DeviceHelper.RateMe();
        }

        public static void ExitApp()
        {
            DeviceHelper.ExitApp();
        }

        public static void LaunchPlaces()
        {
            DeviceHelper.LaunchPlaces();
        }

        public static async Task<IEnumerable<Place>> GetPlaces(string text)
        {
            return await DeviceHelper.ListOfPlace(text);
        }

        public static string GetPDFFilePath()
        {
            // The file name is fixed, so each report written to this path replaces the previous
            // one.
            return DeviceHelper.GetPDFFilePath("PDFFile.pdf");
        }

        /// <summary>
        /// Great-circle (haversine) distance in metres between two points given in degrees.
        /// </summary>
        public static double GetDistanceBetweenPoints(double lat1, double lon1, double lat2, double lon2)
        {
            double dLat = ToRadians(lat2 - lat1);
            double dLon = ToRadians(lon2 - lon1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // Math.Min stops rounding from pushing the root above 1, where Asin gives NaN. One
            // degree of latitude gives about 111,195 m.
            return 2 * Calculations.EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        internal static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
