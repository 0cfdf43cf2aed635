/*
 * Boots the Android app: it starts Xamarin.Forms, Forms Maps and Essentials, loads App, passes the
 * last known device location to App, and asks for the location permission and then the storage
 * permission. The same class is registered as the IDeviceHelper dependency for the shared code. As
 * that dependency it opens the Places autocomplete overlay and relays the picked point to a
 * HomeMap page through MessagingCenter. It also builds the PDF path, mails the PDF through a
 * FileProvider, and loads and shows interstitial ads. Most helpers work through the static
 * activity references set in OnCreate, so they need OnCreate to have run first. Sensor readings
 * passed to OnSensorChanged are relayed the same way to a compass page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Gms.Maps;
using Android.Hardware;
using System.IO;
using Xamarin.Forms.Maps.Android;
using Android.Telephony;
using Android.Locations;
using Java.IO;
using Android.Net;
using Xamarin.Facebook.Ads;
using AreaCalc.Helper;
using Google.Places;
using Google.Android.Material.Snackbar;

[assembly: Dependency(typeof(AreaCalc.Droid.MainActivity))]

namespace AreaCalc.Droid
{
    [Activity(Label = "Area Calculator",  Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait,
          ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize )]
    public class MainActivity : FormsAppCompatActivity, IDeviceHelper
    {
        /// <summary>
        /// Holds the instance running OnCreate; PrepareInterstitialAd and ExitApp go through it
        /// rather than through this.
        /// </summary>
        public static MainActivity activityRef;

        /// <summary>
        /// Counts PrepareInterstitialAd calls for the whole process: at 0 the App.AdMobINI unit is
        /// used, on any later call App.AdMobINI_Rep is used.
        /// </summary>
        public static int INI_counter = 0;


        /// <summary>
        /// Only one of these two ad objects is built per PrepareInterstitialAd call, chosen by
        /// App.IsGoogleAd(); ShowInterstitialAd reads the same flag to pick which one to show.
        /// </summary>
        private static Android.Gms.Ads.InterstitialAd _ad;
        private static Xamarin.Facebook.Ads.InterstitialAd _adFacebook;
        private bool hasCompass = true;




        /// <summary>
        /// The three request codes route the callbacks: the first two are handled in
        /// OnRequestPermissionsResult, and PLACE_PICKER_REQUEST is handled in OnActivityResult.
        /// </summary>
        private static readonly int REQUEST_LOCATION = 90;
        private static readonly int REQUEST_WriteStorage = 91;
        private static readonly int PLACE_PICKER_REQUEST = 1;

        /// <summary>
        /// Static copy of the running activity, used by the permission callback, LaunchPlaces and
        /// SendEmail.
        /// </summary>
        private static Activity activity;
        /// <summary>
        /// Read once in OnCreate; it is null when neither provider has a fix or the lookup failed.
        /// </summary>
        public static Android.Locations.Location location;
        private static String[] PERMISSIONS_Location = {
            Android.Manifest.Permission.AccessFineLocation,
            Android.Manifest.Permission.AccessCoarseLocation
        };

        private static String[] PERMISSIONS_STORAGE = {
            Android.Manifest.Permission.WriteExternalStorage,
            Android.Manifest.Permission.ReadExternalStorage
        };

        private SensorManager mSensorManager;
        private static readonly object _syncLock = new object();


        protected override void OnCreate(Bundle bundle)
        {
            // These layouts are set before base.OnCreate and LoadApplication, which build the
            // toolbar and tab bar from them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);

            // The three libraries are initialised before LoadApplication so App's pages can use
            // them as soon as they are created.
            Forms.Init(this, bundle);
            Xamarin.FormsMaps.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);
            this.mSensorManager = (SensorManager)GetSystemService(Context.SensorService);

            activity = this;
            activityRef = this;



            // App is created before the location is read, so App.SetPosition below has an
            // application to update.
            LoadApplication(new App());

            // On a first launch without the location permission the lookup throws inside
            // getLocation, which returns null, so no position is set.
            location = getLocation();

            // A failure in App.SetPosition is swallowed so that startup continues.
            try
            {
                if (location != null)
                {
                    App.SetPosition(location.Latitude, location.Longitude);
                }
            }
            catch { }

            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {

                // Both location permissions are requested in one dialog; the result arrives in
                // OnRequestPermissionsResult under REQUEST_LOCATION, which then asks for storage.
                RequestPermissions(PERMISSIONS_Location, REQUEST_LOCATION);
            }
            else if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {

                // Android takes one request at a time: a second one made while the location
                // request is pending is cancelled at once with empty results.
                RequestPermissions(PERMISSIONS_STORAGE, REQUEST_WriteStorage);
            }

            // The Places SDK is initialised only once per process; LaunchPlaces depends on it.
            if (!PlacesApi.IsInitialized)
            {
                PlacesApi.Initialize(this, "YOUR_PLACES_API_KEY");
            }
        }






        /// <summary>
        /// Callback received when a permissions request has been completed.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == REQUEST_LOCATION)
            {
                // An empty grantResults, as delivered for a cancelled request, counts as denied;
                // only the first entry, fine location, is checked.
                if (grantResults.Length < 1 || grantResults[0] != Permission.Granted)
                {

                    // The snackbar is attached to the root content view of the stored activity.
                    Android.Views.View view = activity.FindViewById(Android.Resource.Id.Content);


                    Google.Android.Material.Snackbar.Snackbar.Make(view, "Application require permission to access your location to work properly. ", Google.Android.Material.Snackbar.Snackbar.LengthShort).Show();

                }
                // The storage request waits until the location request has been answered.
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
                {
                    RequestPermissions(PERMISSIONS_STORAGE, REQUEST_WriteStorage);
                }
            }
            else if (requestCode == REQUEST_WriteStorage)
            {
                if (grantResults.Length < 1 || grantResults[0] != Permission.Granted)
                {
                    Android.Views.View view = activity.FindViewById(Android.Resource.Id.Content);


                    Google.Android.Material.Snackbar.Snackbar.Make(view, "Application require permission to Read/Write storage to work properly. ", Google.Android.Material.Snackbar.Snackbar.LengthShort).Show();

                }
            }
            else
            {
                // Any other request code is passed on to the base implementation.
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }


        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            // Check if the request code is the same as the one sent when launching the place picker.
            if (requestCode == PLACE_PICKER_REQUEST)
            {
                // Cancelled or failed picks are ignored, and base.OnActivityResult still runs for
                // every code.
                if (resultCode == Result.Ok)
                {
                    GetPlaceFromPicker(data);

                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }


        /// <summary>
        /// Takes the Place returned from the picker and sends its location to the app
        /// </summary>
        /// <param name="data">Data.</param>
        private void GetPlaceFromPicker(Intent data)
        {
            // LatLng is present on the place because LaunchPlaces asks for that field.
            var place = Autocomplete.GetPlaceFromIntent(data);

            sendLocation(place.LatLng.Latitude, place.LatLng.Longitude);

        }

        // Send location to App
        private void sendLocation(double lat, double lng)
        {
            // The point is relayed only when exactly two pages are on the stack; the top one is
            // cast to HomeMap. Example: with the stack [root, HomeMap], Count is 2 and pos is 1.
            if (App.Current.MainPage.Navigation.NavigationStack.Count == 2)
            {
                var selectedPlace = new LocationEventArgs();
                selectedPlace.Lat = lat;
                selectedPlace.Lng = lng;
                int pos = App.Current.MainPage.Navigation.NavigationStack.Count - 1;
                var page = App.Current.MainPage.Navigation.NavigationStack[pos];
                // Subscribers to "UpdateLocation" on HomeMap receive the Lat and Lng.
                MessagingCenter.Send<AreaCalc.HomeMap, LocationEventArgs>(
                     (AreaCalc.HomeMap)page, "UpdateLocation", selectedPlace);
            }
        } 


        // Gets device location
        private Android.Locations.Location getLocation()
        {
            Android.Locations.Location location;
            try
            {
                // The GPS fix is preferred, and the passive provider is the fallback; the result
                // can still be null when both have nothing.
                LocationManager locManager = (LocationManager)GetSystemService(Context.LocationService);
                if (locManager != null)
                {
                    Android.Locations.Location loc = locManager.GetLastKnownLocation(Android.Locations.LocationManager.GpsProvider);
                    if (loc != null)
                    {
                        location = loc;
                    }
                    else
                    {

                        location = locManager.GetLastKnownLocation(Android.Locations.LocationManager.PassiveProvider);
                    }

                    return location;

                }

            }
            catch {}

            // Reached when the service is unavailable or the lookup threw, for example without the
            // location permission.
            return null;
              
        }



        //Opens Place Picker to search location
        public void LaunchPlaces()
        {
           
            // Id, LatLng, Name and Address are returned; GetPlaceFromPicker reads only LatLng.
            var fields = new List<Google.Places.Place.Field> { Google.Places.Place.Field.Id, Google.Places.Place.Field.LatLng, Google.Places.Place.Field.Name, Google.Places.Place.Field.Address };
                
                

                // Start the autocomplete intent.
                var intent = new Autocomplete.IntentBuilder(
                        AutocompleteActivityMode.Overlay, fields)
                        .Build(MainActivity.activity);

                // Starting the overlay from the stored activity sends the pick back to that
                // activity's OnActivityResult under PLACE_PICKER_REQUEST.
                activity.StartActivityForResult(intent, PLACE_PICKER_REQUEST);




        }





        //Gets path of pdf file in the device.
        public string GetPDFFilePath(string filename)
        {
            // The result is always <external storage root>/AreaCalApp/PDFFile.pdf; Mkdirs also
            // creates any missing parent folders.
            string externalStorageState = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;

            Java.IO.File dir = new Java.IO.File(externalStorageState, "AreaCalApp");
            if (!dir.Exists())
            {
                dir.Mkdirs();
            }
            return Path.Combine(dir.ToString(), "PDFFile.pdf");
        }

        // Send email
        public void SendEmail( string fileName)
        {

            try
            {
                // The mail app reads the file through the app's FileProvider (see the manifest),
                // with the read grant below; it may not open a raw file URI.
                var pdfFile = FileProvider.GetUriForFile(this, PackageName + ".fileprovider", new Java.IO.File(fileName));
             
                // ActionSendto with a bare "mailto:" limits the chooser to mail apps; the subject
                // is fixed and no recipient is set.
                var email = new Intent(Intent.ActionSendto);
                email.SetData(Android.Net.Uri.Parse("mailto:"));
                email.PutExtra(Intent.ExtraStream, pdfFile);
                email.AddFlags(ActivityFlags.GrantReadUriPermission);
                email.PutExtra(Intent.ExtraSubject, "Area Calculator - PDF");
              
                // Errors raised while building the URI or the intent are caught, for example a
                // file outside the provider's configured paths, and the user sees a toast.
                activity.StartActivity(Intent.CreateChooser(email, "Send email..."));
            }
            catch
            {

                Android.Widget.Toast.MakeText(this, "Unable to open email.", Android.Widget.ToastLength.Short).Show();
            }

        }



        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy)
        {
        }

        /// <summary>
        /// The lock lets only one reading at a time build and send its event.
        /// </summary>
        public void OnSensorChanged(SensorEvent e)
        {
            try
            {
                lock (_syncLock)
                {

                    var pos = new PositionEventArgs();
                    // The first three axis values are converted to decimal; a NaN or infinite
                    // value makes the cast throw, and the catch below drops that reading.
                    pos.XValue = (decimal)e.Values[0];
                    pos.YValue = (decimal)e.Values[1];
                    pos.ZValue = (decimal)e.Values[2];
                    // The sensor name is lowercased, so the receiver can compare it without regard
                    // to case.
                    pos.SensorName = e.Sensor.Name.ToLower();

                    // Readings are sent only when exactly two pages are on the stack and the top
                    // one is Compass.Home; otherwise they are dropped.
                    if (App.Current.MainPage.Navigation.NavigationStack.Count == 2)
                    {
                        int pagePos = App.Current.MainPage.Navigation.NavigationStack.Count - 1;
                        var page = App.Current.MainPage.Navigation.NavigationStack[pagePos];

                        var pageCompass = page as AreaCalc.Compass.Home;

                        if (pageCompass != null)
                        {
                            MessagingCenter.Send<AreaCalc.Compass.Home, PositionEventArgs>(
                                pageCompass, "UpdateAddress", pos);

                        }
                    }

                   


                }
            }
            catch { }
        }


        public void PrepareInterstitialAd()
        {

            // The application context, not the activity, is passed to both ad constructors.
            var context = activityRef.ApplicationContext;
            string add = "";
            if (INI_counter == 0)
            {
                add = App.AdMobINI;
            }
            else
            {
                add = App.AdMobINI_Rep;
            }

            INI_counter = INI_counter + 1;
            if (App.IsGoogleAd())
            {
               
                // A new Google ad object and listener replace the previous ones on each call;
                // closing the ad raises Intlistener_EventAdClosed.
                _ad = new Android.Gms.Ads.InterstitialAd(context);
                _ad.AdUnitId = add;
                var intlistener = new InterstitialAdListener(_ad);
                intlistener.OnAdLoaded();
                _ad.AdListener = intlistener;
                intlistener.EventAdClosed += Intlistener_EventAdClosed;

            

                Android.Gms.Ads.AdRequest.Builder adRequestBuilder = new Android.Gms.Ads.AdRequest.Builder();

                _ad.LoadAd(adRequestBuilder.Build());
            }
            else
            {

                // For the other network the same unit id string is passed to the Facebook Audience
                // Network interstitial, and its close event goes to the same handler.
                _adFacebook = new Xamarin.Facebook.Ads.InterstitialAd(context, add);
                _adFacebook.LoadAd();
                var fbadListener = new InterstitialFaceBookAdListener(_adFacebook);
                _adFacebook.SetAdListener(fbadListener);
                fbadListener.EventAdClosed += Intlistener_EventAdClosed;
            }

          


        }

        /// <summary>
        /// This caps automatic reloads. Example: the first prepare sets INI_counter to 1; when that
        /// ad closes, 1 &lt;= 1, so a second ad loads with AdMobINI_Rep and the counter becomes 2.
        /// When the second ad closes, nothing more is loaded.
        /// </summary>
        private void Intlistener_EventAdClosed(object sender, EventArgs e)
        {
            if (INI_counter <= 1)
            {
                PrepareInterstitialAd();
            }
        }


        /// <summary>
        /// An ad is shown only once it has loaded. If PrepareInterstitialAd has not run for the
        /// chosen network, the field is null, the exception is swallowed and nothing appears.
        /// </summary>
        public void ShowInterstitialAd()
        {
            try
            {

                if (App.IsGoogleAd())
                {
                    if (_ad.IsLoaded)
                    {
                        _ad.Show();
                    }
                }
                else
                {
                    if (_adFacebook.IsAdLoaded)
                    {
                        _adFacebook.Show();
                    }
                }

            }
            catch {  }


        }

        public void ExitApp()
        {
            // Finishes the instance stored by OnCreate.
            activityRef.Finish();
        }


        private void InitPlaces()
        {
        }

        /// <summary>
        /// Completes at once with an empty list, whatever searchString is.
        /// </summary>
        Task<List<AreaCalc.Helper.Place>> IDeviceHelper.ListOfPlace(string searchString)
        {
            return Task.FromResult(new List<AreaCalc.Helper.Place>());
        }

        public void RateMe()
        {

        }
  
    }





}
