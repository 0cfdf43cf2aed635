// Stand-in of Google Maps for Android (Android.Gms.Maps) and of Xamarin.Forms.Maps' Android
// renderer. A GoogleMap keeps its markers, polygons, camera and map type, and raises its events when
// the phone's user taps, drags or pans; it computes nothing for the app.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class MapView : Android.Views.View
    {
        internal readonly GoogleMap Map = new GoogleMap();

        public MapView(Context context) : base(context)
        {
        }

        /// <summary>The map is handed over on the UI loop, as the device does once it is ready.</summary>
        public virtual void GetMapAsync(IOnMapReadyCallback callback)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => callback.OnMapReady(Map));
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal LatLng Target;
        internal float Zoom;
    }

    public sealed class CameraUpdateFactory : Java.Lang.Object
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom)
        {
            return new CameraUpdate { Target = latLng, Zoom = zoom };
        }

        /// <summary>Centres the bounds, zoomed so that their larger span fills the screen.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
        {
            // The padding is ignored and the zoom depends only on the larger span: 45 degrees
            // gives log2(8) = 3, and a zero span gives 21. The device also uses the map view's
            // size in pixels and the padding.
            double span = Math.Max(bounds.Northeast.Latitude - bounds.Southwest.Latitude, bounds.Northeast.Longitude - bounds.Southwest.Longitude);
            return new CameraUpdate
            {
                Target = new LatLng((bounds.Northeast.Latitude + bounds.Southwest.Latitude) / 2, (bounds.Northeast.Longitude + bounds.Southwest.Longitude) / 2),
                Zoom = span > 0 ? (float)Math.Min(21, Math.Log(360 / span, 2)) : 21
            };
        }
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;
        public const int MapTypeHybrid = 4;

        internal readonly List<Marker> Markers = new List<Marker>();
        internal readonly List<List<LatLng>> Polygons = new List<List<LatLng>>();

        public event EventHandler<CameraChangeEventArgs> CameraChange;
        public event EventHandler<MapClickEventArgs> MapClick;
        public event EventHandler<MarkerClickEventArgs> MarkerClick;
        public event EventHandler<MarkerDragEndEventArgs> MarkerDragEnd;
        public event EventHandler<MarkerDragStartEventArgs> MarkerDragStart;

        public int MapType { get; set; } = MapTypeNormal;
        public bool MyLocationEnabled { get; set; }
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition { Target = new LatLng(0, 0), Zoom = 2 };

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker { Position = new LatLng(options.Position.Latitude, options.Position.Longitude), Title = options.Title };
            Markers.Add(marker);
            return marker;
        }

        public Polygon AddPolygon(PolygonOptions options)
        {
            Polygons.Add(options.Points.Select(p => new LatLng(p.Latitude, p.Longitude)).ToList());
            return new Polygon();
        }

        public void Clear()
        {
            Markers.Clear();
            Polygons.Clear();
        }

        public void MoveCamera(CameraUpdate update)
        {
            CameraPosition = new CameraPosition { Target = new LatLng(update.Target.Latitude, update.Target.Longitude), Zoom = update.Zoom };
            CameraChange?.Invoke(this, new CameraChangeEventArgs(CameraPosition));
        }

        /// <summary>
        /// Jumps at once and raises CameraChange straight away, where the device animates the
        /// camera over time.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        internal void Click(LatLng point) => MapClick?.Invoke(this, new MapClickEventArgs(point));

        internal void ClickMarker(Marker marker) => MarkerClick?.Invoke(this, new MarkerClickEventArgs(marker));

        internal void Drag(Marker marker, LatLng to)
        {
            MarkerDragStart?.Invoke(this, new MarkerDragStartEventArgs(marker));
            marker.Position = to;
            MarkerDragEnd?.Invoke(this, new MarkerDragEndEventArgs(marker));
        }

        public class CameraChangeEventArgs : EventArgs
        {
            public CameraChangeEventArgs(CameraPosition position)
            {
                Position = position;
            }

            public CameraPosition Position { get; }
        }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point)
            {
                Point = point;
            }

            public LatLng Point { get; }
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public Marker Marker { get; }
        }

        public class MarkerDragEndEventArgs : EventArgs
        {
            public MarkerDragEndEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public Marker Marker { get; }
        }

        public class MarkerDragStartEventArgs : EventArgs
        {
            public MarkerDragStartEventArgs(Marker marker)
            {
                Marker = marker;
            }

            public Marker Marker { get; }
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        internal LatLng Southwest;
        internal LatLng Northeast;

        public sealed class Builder : Java.Lang.Object
        {
            readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                points.Add(point);
                return this;
            }

            /// <summary>Throws when no point was included, as the device's builder does.</summary>
            public LatLngBounds Build()
            {
                if (points.Count == 0)
                {
                    throw new InvalidOperationException("no included points");
                }
                // Longitude bounds are plain minima and maxima, so points on either side of the
                // 180th meridian span nearly the whole globe. The device's builder picks the
                // narrower box across the meridian.
                return new LatLngBounds
                {
                    Southwest = new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)),
                    Northeast = new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude))
                };
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public float Zoom { get; set; }
        public LatLng Target { get; set; }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal string Text;
    }

    public sealed class BitmapDescriptorFactory : Java.Lang.Object
    {
        public static BitmapDescriptor FromBitmap(Android.Graphics.Bitmap image) => new BitmapDescriptor { Text = string.Concat(image.Texts) };
    }

    public sealed class Marker : Java.Lang.Object
    {
        public LatLng Position { get; set; }
        public string Title { get; set; }
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        internal string Title;

        /// <summary>
        /// Draggable and SetIcon only return this and store nothing, so AddMarker gives a marker
        /// with neither, unlike the device's options.
        /// </summary>
        public MarkerOptions Draggable(bool draggable) => this;

        public MarkerOptions SetIcon(BitmapDescriptor iconDescriptor) => this;

        public MarkerOptions SetPosition(LatLng latlng)
        {
            Position = latlng;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }
    }

    public sealed class PolygonOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> Points = new List<LatLng>();

        public PolygonOptions Add(LatLng point)
        {
            Points.Add(point);
            return this;
        }

        /// <summary>
        /// The colours and stroke width are ignored and only the points reach the map, unlike the
        /// device's options.
        /// </summary>
        public PolygonOptions InvokeFillColor(int color) => this;

        public PolygonOptions InvokeStrokeColor(int color) => this;

        public PolygonOptions InvokeStrokeWidth(float width) => this;
    }

    public sealed class Polygon : Java.Lang.Object
    {
    }
}

namespace Xamarin
{
    public static class FormsMaps
    {
        /// <summary>
        /// Does nothing here, where the Xamarin.Forms.Maps Init also sets up Google Maps for the
        /// activity.
        /// </summary>
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Maps.Android
{
    /// <summary>
    /// Renders a Forms Map on a MapView. The subclass asks for the GoogleMap; the base keeps it as
    /// NativeMap and moves its camera to each region the Map is asked to show.
    /// </summary>
    public class MapRenderer : ViewRenderer<Map, MapView>, IOnMapReadyCallback
    {
        public MapRenderer(Context context) : base(context)
        {
        }

        protected GoogleMap NativeMap { get; private set; }

        internal GoogleMap ShownMap => NativeMap;

        void IOnMapReadyCallback.OnMapReady(GoogleMap map)
        {
            NativeMap = map;
            OnMapReady(map);
            if (Element?.LastMoveToRegion != null)
            {
                MoveToRegion(Element.LastMoveToRegion);
            }
        }

        protected virtual void OnMapReady(GoogleMap map)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);
            MessagingCenter.Unsubscribe<Map, MapSpan>(this, "MapMoveToRegion");
            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    SetNativeControl(new MapView(Context));
                }
                MessagingCenter.Subscribe<Map, MapSpan>(this, "MapMoveToRegion", (map, span) => MoveToRegion(span), e.NewElement);
            }
        }

        /// <summary>Zoom at which the region's diameter spans the screen's width.</summary>
        void MoveToRegion(MapSpan span)
        {
            double degrees = Math.Max(span.Radius.Meters * 2 / 111320, 1e-6);
            NativeMap?.MoveCamera(CameraUpdateFactory.NewLatLngZoom(
                new LatLng(span.Center.Latitude, span.Center.Longitude), (float)Math.Min(21, Math.Log(360 / degrees, 2))));
        }
    }
}
