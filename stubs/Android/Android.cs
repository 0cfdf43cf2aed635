// Stand-in of the Android platform classes (Mono.Android) that the app calls, working on the phone
// stand-in: system services, intents, toasts, storage and the activity lifecycle.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Activity : Context
    {
        /// <summary>The request code and intent of the screen this activity started for a result.</summary>
        internal (int RequestCode, Intent Intent)? PendingResult;

        internal bool Finished;

        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            // Every permission is granted at once without a prompt, and the result is posted to
            // the main thread. Android instead shows the user a dialog and can report Denied.
            var granted = Array.ConvertAll(permissions, p => Permission.Granted);
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }

        /// <summary>
        /// Any id yields a new empty View, never null. On Android, an id that is not in the layout
        /// gives null.
        /// </summary>
        public virtual Android.Views.View FindViewById(int id) => new Android.Views.View(this);

        public virtual void Finish()
        {
            Finished = true;
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            PendingResult = (requestCode, intent);
            Phone.Device.Show("Opened screen: " + intent.Action);
        }
    }

    public class Application : Context
    {
        public static Context Context => Phone.Device.Activity;
    }
}

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LocationService = "location";
        public const string SensorService = "sensor";

        public virtual Context ApplicationContext => this;

        public virtual string PackageName => "example.areacalculator";

        public virtual Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();

        /// <summary>
        /// Each call builds a new manager, and names other than location and sensor give null.
        /// Android hands out its own services for many more names.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LocationService:
                    return new Android.Locations.LocationManager();
                case SensorService:
                    return new Android.Hardware.SensorManager();
                default:
                    return null;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            Phone.Device.Show("Opened screen: " + intent.Action);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }

        /// <summary>
        /// The chooser here is an intent whose action joins the title and the target's action.
        /// Android's chooser has its own chooser action and carries the target as an extra.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent(title + " " + target.Action);
        }

        public virtual Intent PutExtra(string name, IParcelable value)
        {
            Extras[name] = value;
            return this;
        }

        public virtual Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public virtual Intent SetData(Android.Net.Uri data)
        {
            Extras["data"] = data;
            return this;
        }

        public virtual Intent AddFlags(ActivityFlags flags)
        {
            Extras["flags"] = flags;
            return this;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1
    }
}

namespace Android.Content.PM
{
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public virtual Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { HeightPixels = 1920, Density = 3 };

        /// <summary>
        /// Every name gives 0, the value Android returns only for a resource it cannot find.
        /// </summary>
        public virtual int GetIdentifier(string name, string defType, string defPackage) => 0;

        public virtual string GetResourcePackageName(int resid) => "example.areacalculator";
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }

    public interface IParcelable
    {
    }

    public class Environment : Java.Lang.Object
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Phone.Device.StorageFolder, "sdcard");
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);

        public static Uri Parse(string uriString) => new StringUri(uriString);

        sealed class StringUri : Uri
        {
            readonly string text;

            public StringUri(string text)
            {
                this.text = text;
            }

            public override string ToString() => text;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public int HeightPixels { get; set; }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public View(Android.Content.Context context)
        {
            Context = context;
        }

        public Android.Content.Context Context { get; }

        public Android.Content.Res.Resources Resources => Context.Resources;

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
    }

    public abstract class ViewGroup : View
    {
        protected ViewGroup(Android.Content.Context context) : base(context)
        {
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
            }
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Android.Content.Context context, string text, ToastLength duration) => new Toast(text);

        public virtual void Show() => Phone.Device.Show("Toast: " + text);
    }
}

namespace Android.Hardware
{
    public sealed class Sensor : Java.Lang.Object
    {
        public string Name { get; set; }
    }

    public class SensorEvent : Java.Lang.Object
    {
        public IList<float> Values { get; set; }
        public Sensor Sensor { get; set; }
    }

    public class SensorManager : Java.Lang.Object
    {
    }

    public enum SensorStatus
    {
        Unreliable = 0
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public virtual double Latitude { get; set; }
        public virtual double Longitude { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string PassiveProvider = "passive";

        /// <summary>The device's last fix, from either provider; null until it has one.</summary>
        public virtual Location GetLastKnownLocation(string provider)
        {
            // The provider argument is ignored, so gps and passive return the same fix; on Android
            // each provider keeps its own last location.
            var fix = Phone.Device.LastFix;
            return fix == null ? null : new Location { Latitude = fix.Value.Latitude, Longitude = fix.Value.Longitude };
        }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>
    /// CheckSelfPermission gives Granted for any permission here, while Android answers Denied for
    /// a runtime permission the user has not granted.
    /// </summary>
    public class ContextCompat : Java.Lang.Object
    {
        /// <summary>The phone grants the permissions the app declares.</summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
    }

    public class FileProvider : Java.Lang.Object
    {
        /// <summary>The content URI another app reads the file through, named by the provider's authority.</summary>
        public static global::Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            global::Android.Net.Uri.Parse("content://" + authority + "/" + System.Uri.EscapeDataString(System.IO.Path.GetFileName(file.AbsolutePath)));
    }
}

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthShort = -1;

        readonly string text;

        Snackbar(string text)
        {
            this.text = text;
        }

        public static Snackbar Make(global::Android.Views.View view, string text, int duration) => new Snackbar(text);

        public virtual void Show() => Phone.Device.Show("Snackbar: " + text);
    }
}
