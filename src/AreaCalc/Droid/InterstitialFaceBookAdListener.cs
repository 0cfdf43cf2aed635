/*
 * Implements the Facebook interstitial listener interface so that dismissing the ad raises
 * EventAdClosed with null arguments. Click, load, error, display and impression callbacks are left
 * empty.
 */
using System;
using Android.Content;
using Xamarin.Facebook.Ads;

namespace AreaCalc.Droid
{
    class InterstitialFaceBookAdListener : Java.Lang.Object, IInterstitialAdListener
    {
        private InterstitialAd adFacebook;
        public event EventHandler EventAdClosed;
        public InterstitialFaceBookAdListener(InterstitialAd adFacebook)
        {
            this.adFacebook = adFacebook;
        }
        public void OnAdClicked(IAd p0)
        {
        }

        public void OnAdLoaded(IAd p0)
        {
        }

        public void OnError(IAd p0, AdError p1)
        {
        }

        /// <summary>
        /// The only callback that notifies subscribers; nothing is raised if no handler is
        /// attached.
        /// </summary>
        public void OnInterstitialDismissed(IAd p0)
        {
            if (EventAdClosed != null)
                EventAdClosed(this, null);
        }

        public void OnInterstitialDisplayed(IAd p0)
        {
        }

        public void OnLoggingImpression(IAd p0)
        {
        }
    }
}
