/*
 * Renders the MapFineExt control on Android. Once the Google map is ready, it applies the map type
 * saved in the application properties. It also gives the Forms element a delegate that reads the
 * centre of the map camera. Shared code calls NativeGetMapCenterLocation, which reaches this
 * renderer only while the renderer is attached to that element and works only after OnMapReady has
 * stored the map.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using AreaCalc.Controls;
using Xamarin.Forms.Maps.Android;

[assembly: ExportRenderer(typeof(MapFineExt), typeof(AreaCalc.Droid.MapFineExtRenderer))]

namespace AreaCalc.Droid
{
    public class MapFineExtRenderer : MapRenderer
    {
        private GoogleMap _map;

        public MapFineExtRenderer(Context context) : base(context)
        {
        }


        protected override void OnMapReady(GoogleMap googleMap)
        {
            // The base renderer wires the pins, the camera and the map's events.
            base.OnMapReady(googleMap);
            _map = googleMap;
            
            try
            {
                // "MapType" holds 0 for normal, 1 for satellite and 2 for hybrid; for example "2"
                // gives hybrid. Any other number, a missing key or a value that does not parse
                // falls back to normal.
                var mapType = int.Parse(App.Current.Properties["MapType"].ToString());
                switch (mapType)
                {
                    case 0:
                        _map.MapType = GoogleMap.MapTypeNormal;
                        break;
                    case 1:
                        _map.MapType = GoogleMap.MapTypeSatellite;
                        break;
                    case 2:
                        _map.MapType = GoogleMap.MapTypeHybrid;
                        break;
                    default:
                        _map.MapType = GoogleMap.MapTypeNormal;
                        break;

                }
            }
            catch
            {
                _map.MapType = GoogleMap.MapTypeNormal;
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Maps.Map> e)
        {
            base.OnElementChanged(e);

            // The delegate is detached from the old element so that it no longer calls into this
            // renderer, also when the renderer is detached and has no new element.
            if (e.OldElement != null)
            {
                ((MapFineExt)e.OldElement).NativeGetMapCenterLocation = null;
          
            }

            // A renderer with no element or no native control returns here without attaching the
            // delegate.
            if (Element == null || Control == null)
                return;

     

            if(e.NewElement != null)
            {
                ((MapFineExt)e.NewElement).NativeGetMapCenterLocation = this.GetMapCenterLocation;
            }

           


        }

        internal Xamarin.Forms.Maps.Position GetMapCenterLocation()
        {
            // The camera target is the point at the centre of the view. _map is null until
            // OnMapReady runs, so an earlier call throws.
            var camPos = _map.CameraPosition;

            return new Xamarin.Forms.Maps.Position(camPos.Target.Latitude, camPos.Target.Longitude);
        }

    }



}
