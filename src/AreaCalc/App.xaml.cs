/*
 * Sets up the application and chooses an ad network on each launch. Before the main page is built,
 * it bumps a launch counter saved in Preferences, picks a selector from that count and fills the
 * static ad unit ID fields for that selector. It also restores the last saved map position. These
 * static fields are shared across the app: IsGoogleAd reports which selector is active, and
 * SetPosition updates the position and saves it for the next launch. The constructor must run
 * initData before MainPage is created so these fields are already set.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using AreaCalc.Helper;

namespace AreaCalc
{
    public partial class App : Application
    {
        public static int screenHeight = 0;
        public static int screenWidth = 0;

        #region Ads       
        /// <summary>
        /// Ad selector. After initData it is 1 on odd launch counts, and 3 on even counts or when
        /// reading or saving preferences fails. InitAdsKey and IsGoogleAd both branch on it.
        /// </summary>
        static int AddType = 0;
        public static string AdmobBanner = "";
        public static string AdMobINI = "";
        public static string AdmobBannerExit = "";
        public static string AdmobBannerMore = "";
        public static string AdMobINI_Rep = "";

        #endregion

        /// <summary>
        /// Preferences key under which the launch counter is stored, not the counter itself.
        /// </summary>
        private static string AdCounter = "AdCounter";
        /// <summary>
        /// Fallback position used until initData or SetPosition replaces it. initData passes the
        /// same numbers as defaults when nothing is saved.
        /// </summary>
        public static double Latitude = 28.632748;
        public static double Longitude = 77.228334;

        public App()
        {          
            InitializeComponent();

            // Runs before MainPage is constructed so the ad IDs and position are already filled.
            initData(); 
            MainPage = new NavigationPage(new MainPage());
        }

        void initData()
        {
            try
            {
                AddType = 0;
                 
              // Counter example: a stored 4 is read as 4, becomes 5 and is saved, so this launch
              // picks 1. The next launch saves 6 and picks 3.
              AddType = Preferences.Get(AdCounter, 0);
                AddType++;
                Preferences.Set(AdCounter, AddType);

                if (AddType % 2 == 1)
                {
                    AddType = 1;
                }
                else
                {
                    AddType = 3;
                }                
            
                Latitude = Preferences.Get("Latitude", 28.632748);
                Longitude = Preferences.Get("Longitude", 77.228334);

            }
            catch
            {
                // Any failure in the block above falls back to selector 3. The position keeps
                // whatever was assigned before the failure.
                AddType = 3;
            }
            // Called outside the try so the ad ID fields are filled even after a failure.
            InitAdsKey();
        }

        /// <summary>
        /// The fields are assigned before saving, so if saving throws, the in-memory position still
        /// changes while the stored one may not. Errors are swallowed without notice.
        /// </summary>
        public static void SetPosition(double Lat, double Lng)
        {
            try
            {
                Latitude = Lat;
                Longitude = Lng;
                Preferences.Set("Latitude", Lat);
                Preferences.Set("Longitude", Lng);
            }
            catch { }
        }
        

        protected override void OnStart()
        {
            Helper.GetDeviceInfo.PrepareInterstitialAd();
        }

        protected override void OnSleep()
        {
        }
        protected override void OnResume()
        {
        }

        /// <summary>
        /// True for selectors 1 and 2; false for 3, 4 and any other value.
        /// </summary>
        public static bool IsGoogleAd()
        {
            if (AddType == 1 || AddType == 2)
                return true;
            else
                return false;
        }

        void InitAdsKey()
        {
            // A selector outside 1 to 4 matches no case and leaves the ad ID fields as they were.
            switch (AddType)
            {

                case 1:
                    AdmobBanner = "YOUR_ADMOB_BANNER_UNIT_ID";
                    AdMobINI = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
                    AdMobINI_Rep = "YOUR_ADMOB_INTERSTITIAL_REPEAT_UNIT_ID";
                    AdmobBannerExit = "YOUR_ADMOB_EXIT_BANNER_UNIT_ID";
                    AdmobBannerMore = "YOUR_ADMOB_MORE_BANNER_UNIT_ID";
                    break;
                case 2:
                    AdmobBanner = "ca-app-pub-3940256099942544/6300978111";
                    AdMobINI = "ca-app-pub-3940256099942544/1033173712";
                    AdMobINI_Rep = "ca-app-pub-3940256099942544/1033173712";
                    AdmobBannerExit = "ca-app-pub-3940256099942544/6300978111";
                    AdmobBannerMore = "ca-app-pub-3940256099942544/6300978111";
                    break;

                case 3:
                    AdmobBanner = "YOUR_FACEBOOK_BANNER_PLACEMENT_ID";
                    AdMobINI = "YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID";
                    AdMobINI_Rep = "YOUR_FACEBOOK_INTERSTITIAL_REPEAT_PLACEMENT_ID";
                    AdmobBannerExit = "YOUR_FACEBOOK_EXIT_BANNER_PLACEMENT_ID";
                    AdmobBannerMore = "YOUR_FACEBOOK_MORE_BANNER_PLACEMENT_ID";
                    break;

                    case 4:
                    AdmobBanner = "YOUR_FACEBOOK_BANNER_PLACEMENT_ID";
                    AdMobINI = "YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID";
                    AdMobINI_Rep = "YOUR_FACEBOOK_INTERSTITIAL_REPEAT_PLACEMENT_ID";
                    AdmobBannerExit = "YOUR_FACEBOOK_EXIT_BANNER_PLACEMENT_ID";
                    AdmobBannerMore = "YOUR_FACEBOOK_MORE_BANNER_PLACEMENT_ID";
                    break;
            }

        }
    }
}
