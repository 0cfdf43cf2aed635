using Xamarin.Forms;

namespace AreaCalc.Helper
{
    /// <summary>
    /// Banner ad slot. The platform renderer picks the ad unit by Ctlname ("ExitAd", "MoreArea",
    /// anything else the main banner) and hosts the native banner.
    /// </summary>
    public class AdMobView : View
    {
        public string Ctlname { get; set; }
    }
}
