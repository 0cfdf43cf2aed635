/*
 * Shows a banner ad in place of the shared AdMobView element, choosing the ad unit from the
 * element's Ctlname and the ad network from App.IsGoogleAd. OnElementChanged builds a Google
 * AdView or a Facebook AdView only while no native control exists yet. It sets the element's
 * HeightRequest from the screen's height in dp, then installs the ad as the native control. Any
 * exception during setup is swallowed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AreaCalc.Helper;
using AreaCalc.Droid;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Android.Content;
using AreaCalc.Controls;

[assembly: ExportRenderer(typeof(AdMobView), typeof(AreaCalc.Droid.AdMobRenderer))]

namespace AreaCalc.Droid
{
    public class AdMobRenderer : ViewRenderer
    {
        public AdMobRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            try
            {

                // The default banner unit is kept when the element is not an AdMobView or its
                // Ctlname matches neither name.
                var AdMobUnitID = App.AdmobBanner;
                try
                {
                    // A non-AdMobView element makes view null, so the property read throws and the
                    // inner catch keeps the default unit.
                    AdMobView view = e.NewElement as AdMobView;
                    if (view.Ctlname == "ExitAd")
                    {
                        AdMobUnitID = App.AdmobBannerExit;
                    }
                    if (view.Ctlname == "MoreArea")
                    {
                        AdMobUnitID = App.AdmobBannerMore;
                    }
                }
                catch { }

                // The ad is created only once per renderer; later element changes reuse the
                // existing native control.
                if (Control == null)
                {
                    if (App.IsGoogleAd())
                    {
                        ShowGoogleAds(AdMobUnitID, e);
                    }
                    else
                    {
                        ShowFaceBookAds(AdMobUnitID, e);
                    }
                }
            }
            catch { }
            // The base renderer is set up even when the ad could not be created.
            base.OnElementChanged(e);
        }

        /// <summary>
        /// Creates a smart-banner AdView for the given unit, starts loading it and sizes the Forms
        /// element to the matching banner height before installing it.
        /// </summary>
        void ShowGoogleAds(string bannerID, ElementChangedEventArgs<View> e)
        {
            var adView = new AdView(base.Context);
            adView.AdSize = AdSize.SmartBanner;
            adView.AdUnitId = bannerID;

            var requestbuilder = new AdRequest.Builder();

            adView.LoadAd(requestbuilder.Build());
            // Loading is asynchronous, so the height is reserved now rather than taken from the
            // loaded ad.
            e.NewElement.HeightRequest = GetSmartBannerDpHeight();
            base.SetNativeControl(adView);
        }
        /// <summary>
        /// Converts the screen height to dp and maps it to a banner height. For example, 1920 px at
        /// density 3 is 640 dp, which returns 50; 400 dp or less returns 32, and over 720 dp
        /// returns 90.
        /// </summary>
        private int GetSmartBannerDpHeight()
        {
            float heightInPixels = Resources.DisplayMetrics.HeightPixels;
            float density = Resources.DisplayMetrics.Density;
            float height = heightInPixels / density;
            if (height <= 400) //Smart Banner Portrait
                return 32;
            else if (height > 400 && height <= 720) //Smart Banner Landscape 
                                                    //or Portrait 
                return 50;
            else
                return 90;  //Smart Banner Landscape
        }
        /// <summary>
        /// Facebook counterpart of ShowGoogleAds: it creates the view with a size from GetAdSize
        /// and reserves the same height as the Google path.
        /// </summary>
        void ShowFaceBookAds(string bannerID, ElementChangedEventArgs<View> e)
        {

            Xamarin.Facebook.Ads.AdView fbAdView = new Xamarin.Facebook.Ads.AdView(Context, bannerID, GetAdSize());
            fbAdView.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);
            fbAdView.LoadAd();
            e.NewElement.HeightRequest = GetSmartBannerDpHeight();
            base.SetNativeControl(fbAdView);
        }

        /// <summary>
        /// Uses the same dp thresholds as GetSmartBannerDpHeight, so the Facebook banner size
        /// matches the height reserved on the element.
        /// </summary>
        private Xamarin.Facebook.Ads.AdSize GetAdSize()
        {
            float heightInPixels = Resources.DisplayMetrics.HeightPixels;
            float density = Resources.DisplayMetrics.Density;
            float height = heightInPixels / density;
            if (height <= 400) //Smart Banner Portrait
                return Xamarin.Facebook.Ads.AdSize.Banner32050;
            else if (height > 400 && height <= 720) //Smart Banner Landscape 
                                                    //or Portrait 
                return Xamarin.Facebook.Ads.AdSize.BannerHeight50;
            else
                return Xamarin.Facebook.Ads.AdSize.BannerHeight90;
        }




    }
}
