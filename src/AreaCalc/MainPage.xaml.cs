/*
 * Code-behind for the app's main menu page. Most tile and toolbar handlers first call
 * Helper.GetDeviceInfo.ShowInterstitialAd and then await Navigation.PushAsync with a freshly built
 * page, so every visit creates a new page instance. List items open a store link chosen by
 * platform. The rate and feedback handlers hand URIs to Xamarin.Essentials Launcher. The hardware
 * back button does not leave the page; it shows the cntExit panel, whose Yes button exits through
 * the helper and whose No button hides the panel again.
 */
using System;

using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace AreaCalc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        readonly object obj = new Object();

        public MainPage()
        {
            InitializeComponent();
            this.Title = "Area Calculator";
            
        }
        

        protected override void OnAppearing()
        {
        }
        
        /// <summary>
        /// e.Item is cast with as, so it must be an AppData. Android uses URLandroid, and every
        /// other platform falls through to URLiOS.
        /// </summary>
        void listview_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            AppData appdata = e.Item as AppData;
            string outputurl = "";
            if (Device.RuntimePlatform == "Android")
            {
                outputurl = appdata.URLandroid;
            }
            else
            {
                outputurl = appdata.URLiOS;
            }
            // OpenAsync is not awaited, so the handler returns before the external app opens.
            Launcher.OpenAsync(new Uri(outputurl));

        }

        async void TapGestureOpenUnit_Tapped(object sender, ItemTappedEventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new UnitConverter.UnitHome { Title = "Unit Converter" });
        }
        async void TapGestureOpenGPSSavedArea_Tapped(object sender, ItemTappedEventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new GPS.MyFiles { Title = "My Area" });
        }

        async void TapGestureOpenGPSArea_Tapped(object sender, EventArgs e)
        {
            // The overlay stays visible while the ad call runs, HomeMap is constructed with a null
            // argument, and the push completes. It is hidden only after PushAsync returns.
            overlayProgress.IsVisible = true;
            Helper.GetDeviceInfo.ShowInterstitialAd();
            var page = new HomeMap(null) { Title = "GPS Area" };
            await Navigation.PushAsync(page);
            overlayProgress.IsVisible = false;
        }
        async void TapGestureOpenCompass_Tapped(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            // Compass.Home is also used by the leveler handler. Only the integer argument (1 here,
            // 2 there) and the title tell the two screens apart.
            await Navigation.PushAsync(new Compass.Home(1) { Title = "Compass" });
        }
       async void TapGestureOpenLeveler_Tapped(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new Compass.Home(2) { Title = "Leveler" });
        }

        async void TapGestureOpenArea_Tapped(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new Area.AreaMenu { Title = "Other Area" });
        }
        async void TapGestureScale_Tapped(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new Compass.Scale { Title = "Scale" });
        }

        async void mnuMapType_Clicked(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new GPS.Settings { Title = "Settings" });
        }
        void mnuRate_Clicked(object sender, EventArgs e)
        {
            try
            {
                string url = string.Empty;
                // On iOS the helper's RateME handles rating. Android gets a store link. Any other
                // platform returns before launching anything. The empty catch swallows exceptions
                // from building the Uri or launching it.
                if (Device.RuntimePlatform.Equals(Device.iOS))
                {
                    Helper.GetDeviceInfo.RateME();
                }
                else if (Device.RuntimePlatform.Equals(Device.Android))
                {
                    url = "https://play.google.com/store/apps/details?id=example.areacalculator";
                }
                else
                {
                    return;
                }
                Launcher.OpenAsync(new Uri(url));
            }
            catch { }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so Xamarin.Forms neither pops this
            // root page nor closes the app. The user must answer the exit panel instead.
            cntExit.IsVisible = true;
            
            return true;
        }
        void btnExitYes_Clicked(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ExitApp();
        }
        void btnExitNo_Clicked(object sender, EventArgs e)
        {
            cntExit.IsVisible = false;
        }

        void mnuEmail_Clicked(object sender, EventArgs e)
        {

            string output = "feedback@areacalc.example";
            // The mailto URI is built by concatenating the address with fixed subject and body
            // query values.
            Launcher.OpenAsync(new Uri("mailto:" + output +"?subject=Area Calculator feedback&body= Type your feedback/Suggestion ."));
        }

        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            // This handler opens UnitConverterMenu, while TapGestureOpenUnit_Tapped opens UnitHome
            // under the same "Unit Converter" title.
            await Navigation.PushAsync(new UnitConverter.UnitConverterMenu { Title = "Unit Converter" });
        }
        async void CardCtl_ClickEvent(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            // This pushes the same GPS.MyFiles page as TapGestureOpenGPSSavedArea_Tapped, so
            // either control reaches the saved-areas list.
            await Navigation.PushAsync(new GPS.MyFiles { Title = "My Area" });
        }

        async void TapGestureRecognizer_OtherApps(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new OtherApps { Title = "Other Applications" });
        }
        async void TapGestureVol_Tapped(object sender, EventArgs e)
        {
            Helper.GetDeviceInfo.ShowInterstitialAd();
            await Navigation.PushAsync(new VolCal.VolumMenu { Title = "Volume Calculator" });
        }
    }
}
