// Stand-in of Google Mobile Ads (Android.Gms.Ads) and Facebook Audience Network ads. Ad services are
// not rebuilt: every request is shown on the phone's screen and no ad ever fills.
using System;
using Android.Content;

namespace Android.Gms.Ads
{
    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdClosed()
        {
        }

        public virtual void OnAdLoaded()
        {
        }
    }

    public sealed class AdRequest : Java.Lang.Object
    {
        AdRequest()
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public sealed class AdSize : Java.Lang.Object
    {
        public static AdSize SmartBanner { get; } = new AdSize();
    }

    public sealed class AdView : Android.Views.View
    {
        public AdView(Context context) : base(context)
        {
        }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest adRequest) => Phone.Device.Show("Ad request: Google banner " + AdUnitId + " (no fill)");
    }

    public sealed class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context)
        {
        }

        public AdListener AdListener { get; set; }
        public string AdUnitId { get; set; }
        /// <summary>
        /// IsLoaded is always false in this stub, while the Google class turns it true once an ad
        /// has loaded.
        /// </summary>
        public bool IsLoaded => false;

        /// <summary>
        /// Loading only shows a line on the phone and never calls AdListener, unlike Google Mobile
        /// Ads, which reports a loaded ad to the listener.
        /// </summary>
        public void LoadAd(AdRequest adRequest) => Phone.Device.Show("Ad request: Google interstitial " + AdUnitId + " (no fill)");

        public void Show()
        {
        }
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem
    {
    }
}

namespace Xamarin.Facebook.Ads
{
    public interface IAd
    {
    }

    public class AdError : Java.Lang.Object
    {
    }

    public class AdSize : Java.Lang.Object
    {
        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public static AdSize Banner32050 { get; } = new AdSize("320x50");
        public static AdSize BannerHeight50 { get; } = new AdSize("height 50");
        public static AdSize BannerHeight90 { get; } = new AdSize("height 90");

        public override string ToString() => name;
    }

    public class AdView : global::Android.Views.View, IAd
    {
        readonly string placementId;
        readonly AdSize adSize;

        public AdView(Context context, string placementId, AdSize adSize) : base(context)
        {
            this.placementId = placementId;
            this.adSize = adSize;
        }

        public virtual void LoadAd() => Phone.Device.Show($"Ad request: Facebook banner {placementId} {adSize} (no fill)");
    }

    public interface IAdListener
    {
        void OnAdClicked(IAd p0);
        void OnAdLoaded(IAd p0);
        void OnError(IAd p0, AdError p1);
        void OnLoggingImpression(IAd p0);
    }

    public interface IInterstitialAdListener : IAdListener
    {
        void OnInterstitialDismissed(IAd p0);
        void OnInterstitialDisplayed(IAd p0);
    }

    public class InterstitialAd : Java.Lang.Object, IAd
    {
        readonly string placementId;

        public InterstitialAd(Context context, string placementId)
        {
            this.placementId = placementId;
        }

        public virtual bool IsAdLoaded => false;

        public virtual void LoadAd() => Phone.Device.Show("Ad request: Facebook interstitial " + placementId + " (no fill)");

        /// <summary>
        /// The listener is dropped in this stub, so no callbacks arrive; the Facebook SDK calls it
        /// on load, error and dismissal.
        /// </summary>
        public virtual void SetAdListener(IInterstitialAdListener listener)
        {
        }

        public virtual bool Show() => false;
    }
}
