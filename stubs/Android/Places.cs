// Stand-in of the Google Places SDK: the autocomplete screen is the phone's "place" command, which
// returns the place the user names.
using System.Collections.Generic;
using Android.Content;

namespace Google.Places
{
    public class PlacesApi : Java.Lang.Object
    {
        public static bool IsInitialized { get; private set; }

        public static void Initialize(Context context, string apiKey)
        {
            // The context and key are ignored and nothing is checked; only the flag is set.
            IsInitialized = true;
        }
    }

    public sealed class AutocompleteActivityMode : Java.Lang.Object
    {
        public static AutocompleteActivityMode Overlay { get; } = new AutocompleteActivityMode();
    }

    public abstract class Place : Java.Lang.Object
    {
        public abstract global::Android.Gms.Maps.Model.LatLng LatLng { get; }

        public sealed class Field : Java.Lang.Object
        {
            public static Field Address { get; } = new Field();
            public static Field Id { get; } = new Field();
            public static Field LatLng { get; } = new Field();
            public static Field Name { get; } = new Field();
        }
    }

    /// <summary>The place the phone's user picked on the autocomplete screen.</summary>
    sealed class PickedPlace : Place
    {
        readonly global::Android.Gms.Maps.Model.LatLng latLng;

        public PickedPlace(double latitude, double longitude)
        {
            latLng = new global::Android.Gms.Maps.Model.LatLng(latitude, longitude);
        }

        public override global::Android.Gms.Maps.Model.LatLng LatLng => latLng;
    }

    public class Autocomplete : Java.Lang.Object
    {
        internal const string Action = "Places autocomplete";

        public static Place GetPlaceFromIntent(Intent intent) => (Place)intent.Extras["place"];

        internal static Intent Result(double latitude, double longitude)
        {
            var intent = new Intent(Action);
            intent.Extras["place"] = new PickedPlace(latitude, longitude);
            return intent;
        }

        public class IntentBuilder : Java.Lang.Object
        {
            public IntentBuilder(AutocompleteActivityMode mode, IList<Place.Field> placeFields)
            {
            }

            /// <summary>
            /// The mode and fields given to the constructor are ignored; the intent carries only
            /// the action.
            /// </summary>
            public virtual Intent Build(Context context) => new Intent(Action);
        }
    }
}
