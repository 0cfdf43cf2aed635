/*
 * Adapts the Google interstitial ad's callbacks to a .NET event: closing the ad raises
 * EventAdClosed with null event arguments.
 */
using System;
using Android.Gms.Ads;

namespace AreaCalc.Droid
{
    class InterstitialAdListener : AdListener
    {
        private readonly InterstitialAd _ad;
        public event EventHandler EventAdClosed;
        public InterstitialAdListener(InterstitialAd ad)
        {
            // Assign private fields.
            _ad = ad;
        }

        public override void OnAdLoaded()
        {
            base.OnAdLoaded();
        }
        public override void OnAdClosed()
        {
            if (EventAdClosed != null)
                EventAdClosed(this, null);
        }
    }
}
