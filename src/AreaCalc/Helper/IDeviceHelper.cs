using System.Collections.Generic;
using System.Threading.Tasks;

namespace AreaCalc.Helper
{
    /// <summary>
    /// Device work that only the platform can do: ads, place search, exit and file paths. The
    /// platform registers its implementation with DependencyService.
    /// </summary>
    public interface IDeviceHelper
    {
        void PrepareInterstitialAd();
        void ShowInterstitialAd();
        void RateMe();
        void ExitApp();
        void LaunchPlaces();
        Task<List<Place>> ListOfPlace(string searchString);
        string GetPDFFilePath(string filename);
    }
}
