/*
 * Lets the user mark a polygon of up to 99 numbered, draggable pins on a Google map and shows its
 * area and perimeter. Taps and events from the shared ExtMap element change the marker list lst.
 * drawPolygon then redraws every marker and the polygon, writes the points back to the element as
 * "lat,lng" strings and recalculates the area label. OnElementChanged requests the native map, and
 * OnMapReady subscribes the handlers, applies the stored map type and restores saved pins. In
 * fine-tune mode, the drag, tap and delete handlers do nothing, and instead the chosen pin follows
 * the camera centre.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Gms.Maps;
using Xamarin.Forms.Maps.Android;
using AreaCalc.Controls;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Gms.Maps.Model;
using Android.Locations;
using AreaCalc.Helper;
using LatLng = Android.Gms.Maps.Model.LatLng;

[assembly: ExportRenderer(typeof(ExtMap), typeof(AreaCalc.Droid.ExtMapRenderer))]

namespace AreaCalc.Droid
{
    public class ExtMapRenderer : MapRenderer, IOnMapReadyCallback
    {
        int counter = 1;
        /// <summary>
        /// Ordered marker list; a marker's position in it, plus one, is its number, title and icon
        /// text.
        /// </summary>
        List<MarkerOptions> lst = new List<MarkerOptions>();
        /// <summary>
        /// The same points as lst in invariant-culture "lat,lng" form; this is the list shared with
        /// the element and passed to the area calculation.
        /// </summary>
        List<string> lstPoints = new List<string>();
        /// <summary>
        /// Updated on every camera change.
        /// </summary>
        float zoomCurrentLevel = 22;

        public ExtMapRenderer(Android.Content.Context context) : base(context)
        {
        }

        GoogleMap _map;
        /// <summary>
        /// Runs after GetMapAsync delivers the native map, so the element handlers are subscribed
        /// only once the map exists.
        /// </summary>
        protected override void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;

            if (_map != null)
            {
                _map.MapClick += googleMap_MapClick;
                _map.MarkerClick += googleMap_MarkerClick;
                _map.MarkerDragEnd += googleMap_MarkerDragEnd;
                _map.MarkerDragStart += googleMap_MarkerDragStart;
                _map.CameraChange += googleMap_CameraChange;
                (Element as ExtMap).PinDelete -= ExtMapRenderer_PinDelete;
                (Element as ExtMap).PinDelete += ExtMapRenderer_PinDelete;
                (Element as ExtMap).ClearPins += ExtMapRenderer_ClearPins;
                (Element as ExtMap).AddNewPin -= ExtMapRenderer_AddNewPin;
                (Element as ExtMap).AddNewPin += ExtMapRenderer_AddNewPin;
                (Element as ExtMap).FitToScreen += ExtMapRenderer_FitToScreen;
                (Element as ExtMap).PinLocationChanged += ExtMapRenderer_PinLocationChanged;
                (Element as ExtMap).ChangeMapTypeEvent -= ExtMapRenderer_ChangeMapTypeEvent;
                (Element as ExtMap).ChangeMapTypeEvent += ExtMapRenderer_ChangeMapTypeEvent;
                try
                {
                    // A missing key or unparsable value throws, and the catch picks the hybrid map
                    // type.
                    int mt = int.Parse(Application.Current.Properties["MapType"].ToString());
                    switch (mt)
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
                            _map.MapType = GoogleMap.MapTypeHybrid;
                            break;
                    }
                }
                catch (Exception)
                {
                    _map.MapType = GoogleMap.MapTypeHybrid;
                }

                // Restores pins only after the map type is set and _map is assigned, because
                // drawing needs the native map.
                putMarkers();

                try
                {
                    // Wrapped in try so that a failure to show the user's location does not stop
                    // the map from opening.
                    _map.MyLocationEnabled = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Re-reads the stored map type when the element signals a change, using the same mapping
        /// as OnMapReady. It then recalculates the label, so a changed area unit shows too.
        /// </summary>
        private void ExtMapRenderer_ChangeMapTypeEvent(object sender, MapTapEventArgs e)
        {
            try
            {
                int mt = int.Parse(Application.Current.Properties[KeyConstants.MAPTYPE].ToString());
                switch (mt)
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
                        _map.MapType = GoogleMap.MapTypeHybrid;
                        break;
                }
            }
            catch { }
            try
            {
                CalculateArea();
            }
            catch { }
        }

        /// <summary>
        /// Redraws, then animates the camera to the bounds of every marker with 50 px padding. With
        /// no markers, Build throws and the catch leaves the camera where it is.
        /// </summary>
        private void ExtMapRenderer_FitToScreen(object sender, MapTapEventArgs e)
        {
            try
            {
                drawPolygon();
                var bounds = new LatLngBounds.Builder();

                foreach (MarkerOptions lt in lst)
                {
                    bounds.Include(lt.Position);
                }
                var bounds2 = bounds.Build();
                int padding = 50;
                var cu = CameraUpdateFactory.NewLatLngBounds(bounds2, padding);
                _map.AnimateCamera(cu);
            }
            catch { }
        }

        /// <summary>
        /// In fine-tune mode, the pin numbered by fineTunePoint is redrawn at the camera centre as
        /// the map pans.
        /// </summary>
        private void googleMap_CameraChange(object sender, GoogleMap.CameraChangeEventArgs e)
        {
            try
            {
                zoomCurrentLevel = e.Position.Zoom;
                if ((Element as ExtMap).isFineTune && !string.IsNullOrEmpty((Element as ExtMap).fineTunePoint))
                {
                    int i = Int32.Parse((Element as ExtMap).fineTunePoint);
                    drawPolygonFineTune(i, e.Position.Target.Latitude, e.Position.Target.Longitude);
                }
                // When the camera target lands within 0.001 degrees of this fixed coordinate, the
                // map moves to App.Latitude/App.Longitude at zoom 10 instead.
                if (Math.Abs(e.Position.Target.Latitude - 41.89025601905054) < 0.001 && Math.Abs(e.Position.Target.Longitude - 12.492048852145672) < 0.001)
                {
                    var cu = CameraUpdateFactory.NewLatLngZoom(new LatLng(App.Latitude, App.Longitude), 10);
                    _map.MoveCamera(cu);
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds a pin requested by the element; it goes at the end of lst, so its number is the new
        /// count.
        /// </summary>
        private void ExtMapRenderer_AddNewPin(object sender, MapTapEventArgs e)
        {
            MarkerOptions mrk = new MarkerOptions();
            mrk.SetPosition(new LatLng(e.Position.Latitude, e.Position.Longitude));
            mrk.Draggable(true);
            lst.Add(mrk);
            drawPolygon();
        }

        /// <summary>
        /// Rebuilds lst from the element's PinsOnMap strings and then positions the camera one
        /// second later. Each timer callback returns false, so it runs once.
        /// </summary>
        void putMarkers()
        {
            lstPoints = (Element as ExtMap).PinsOnMap;

            if (lstPoints == null)
                lstPoints = new List<string>();

            if (lstPoints.Count > 0)
            {
                lst.Clear();

                foreach (string ld in lstPoints)
                {
                    MarkerOptions mrk = new MarkerOptions();
                    // Parses the "lat,lng" format that drawPolygon writes, with invariant culture
                    // on both sides. For example, "12.5,77.25" gives latitude 12.5 and longitude
                    // 77.25.
                    mrk.SetPosition(new LatLng(double.Parse(ld.Split(',')[0], CultureInfo.InvariantCulture), double.Parse(ld.Split(',')[1], CultureInfo.InvariantCulture)));
                    mrk.Draggable(true);
                    lst.Add(mrk);
                }
                drawPolygon();
            }
            try
            {
                // Camera choice: fit all pins if any exist, else the device location at zoom 22,
                // else App.Latitude/App.Longitude at zoom 10.
                if (lst.Count > 0)
                {
                    Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                    {
                        var bounds = new LatLngBounds.Builder();

                        foreach (MarkerOptions lt in lst)
                        {
                            bounds.Include(lt.Position);
                        }
                        var bounds2 = bounds.Build();
                        int padding = 50;
                        var cu = CameraUpdateFactory.NewLatLngBounds(bounds2, padding);
                        _map.AnimateCamera(cu);
                        return false;
                    });
                }
                else if (MainActivity.location != null)
                {
                    Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                    {
                        var cu = CameraUpdateFactory.NewLatLngZoom(new LatLng(MainActivity.location.Latitude, MainActivity.location.Longitude), 22f);
                        _map.MoveCamera(cu);
                        return false;
                    });

                }
                else
                {
                    Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                    {
                        var cu = CameraUpdateFactory.NewLatLngZoom(new LatLng(App.Latitude, App.Longitude), 10);
                        _map.MoveCamera(cu);
                        return false;
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes all map objects and both lists, and resets the label to zero without calling
        /// CalculateArea.
        /// </summary>
        private void ExtMapRenderer_ClearPins(object sender, MapTapEventArgs e)
        {
            _map.Clear();
            lst.Clear();
            lstPoints.Clear();
            (Element as ExtMap).lblArea.Text = string.Format("Area: 0.00 , Perimeter(m):0.00");
        }

        private void ExtMapRenderer_PinLocationChanged(object sender, MapTapEventArgs e)
        {
            try
            {
                MarkerOptions mop;

                // e.Tag is the one-based pin number; a bad tag or an out-of-range index lands in
                // the catch and shows a toast.
                int index = int.Parse(e.Tag) - 1;
                mop = lst[index];
                mop.Position.Latitude = e.NewPosition.Latitude;
                mop.Position.Longitude = e.NewPosition.Longitude;
                lst[index] = mop;
                drawPolygon();
            }
            catch
            {
                Android.Widget.Toast.MakeText(Context, "Unable to process your request.", Android.Widget.ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Deletes by one-based pin number; drawPolygon then renumbers the remaining pins, so later
        /// pins shift down by one.
        /// </summary>
        private void ExtMapRenderer_PinDelete(object sender, MapTapEventArgs e)
        {
            if ((Element as ExtMap).isFineTune)
            {
                return;
            }
            try
            {
                int index = int.Parse(e.Tag);
                lst.RemoveAt(index - 1);
                drawPolygon();
            }
            catch
            {
                Android.Widget.Toast.MakeText(Context, "Unable to delete point", Android.Widget.ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Zero-based index of the marker being dragged, taken from its title at drag start and
        /// used at drag end.
        /// </summary>
        int index;
        private void googleMap_MarkerDragStart(object sender, GoogleMap.MarkerDragStartEventArgs e)
        {
            if ((Element as ExtMap).isFineTune)
            {
                return;
            }
            // Marker titles are the one-based numbers set by drawPolygon, so title minus one
            // indexes lst.
            index = int.Parse(e.Marker.Title) - 1;
        }
        private void googleMap_MarkerDragEnd(object sender, GoogleMap.MarkerDragEndEventArgs e)
        {
            if ((Element as ExtMap).isFineTune)
            {
                return;
            }

            if (index >= 0)
            {
                MarkerOptions mop = lst[index];
                mop.Position.Latitude = e.Marker.Position.Latitude;
                mop.Position.Longitude = e.Marker.Position.Longitude;
                lst[index] = mop;
                drawPolygon();
            }
        }

        /// <summary>
        /// Forwards the click to the element with the marker's title as the Tag.
        /// </summary>
        private void googleMap_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            if ((Element as ExtMap).isFineTune)
            {
                return;
            }
            (Element as ExtMap).Pin_Clicked(sender, new MapTapEventArgs() { Position = new Xamarin.Forms.Maps.Position(e.Marker.Position.Latitude, e.Marker.Position.Longitude), Tag = e.Marker.Title });
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Maps.Map> e)
        {
            // Element is already the new element here; the handlers were added to the old one.
            if (_map != null && e.OldElement is ExtMap oldMap)
            {
                _map.MapClick -= googleMap_MapClick;
                _map.MarkerClick -= googleMap_MarkerClick;
                _map.MarkerDragEnd -= googleMap_MarkerDragEnd;
                _map.MarkerDragStart -= googleMap_MarkerDragStart;
                _map.CameraChange -= googleMap_CameraChange;
                oldMap.PinDelete -= ExtMapRenderer_PinDelete;
                oldMap.ClearPins -= ExtMapRenderer_ClearPins;
                oldMap.AddNewPin -= ExtMapRenderer_AddNewPin;
                oldMap.PinLocationChanged -= ExtMapRenderer_PinLocationChanged;
                oldMap.FitToScreen -= ExtMapRenderer_FitToScreen;
                oldMap.ChangeMapTypeEvent -= ExtMapRenderer_ChangeMapTypeEvent;

            }
            base.OnElementChanged(e);
            if (Control != null)
            {
                // Requests the native map; the result arrives in OnMapReady.
                Control.GetMapAsync(this);
            }
        }

        /// <summary>
        /// Ignores taps in fine-tune mode or once 99 pins exist; otherwise it appends a pin,
        /// redraws, and then tells the element about the tap.
        /// </summary>
        private void googleMap_MapClick(object sender, GoogleMap.MapClickEventArgs e)
        {
            if ((Element as ExtMap).isFineTune)
            {
                return;
            }
            if (lst.Count >= 99)
                return;

            counter++;
            var marker = new MarkerOptions();

            marker.SetPosition(new LatLng(e.Point.Latitude, e.Point.Longitude));
            marker.Draggable(true);
            lst.Add(marker);
            drawPolygon();
            (Element as ExtMap).OnTap(new Xamarin.Forms.Maps.Position(e.Point.Latitude, e.Point.Longitude));
        }

        /// <summary>
        /// Clears the whole native map and re-adds every marker with its number as title and icon.
        /// It then rebuilds lstPoints in order, draws the polygon and updates the area. Every
        /// change to lst goes through here so that numbers, titles and stored points stay aligned.
        /// </summary>
        private void drawPolygon()
        {
            _map.Clear();
            lstPoints.Clear();
            for (int i = 0; i < lst.Count(); i++)
            {
                MarkerOptions mrk = lst[i];
                mrk.SetTitle("" + (i + 1));

                mrk.SetIcon(GetCustomBitmapDescriptor((i + 1).ToString()));
                lst[i] = mrk;
                _map.AddMarker(mrk);
                lstPoints.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1}", mrk.Position.Latitude, mrk.Position.Longitude));
            }
            (Element as ExtMap).PinsOnMap = lstPoints;
            var polygonOptions = new PolygonOptions();
            polygonOptions.InvokeFillColor(1727987712);
            polygonOptions.InvokeStrokeColor(1711276287);
            polygonOptions.InvokeStrokeWidth(5);
            foreach (MarkerOptions mrk in lst)
            {
                polygonOptions.Add(new LatLng(mrk.Position.Latitude, mrk.Position.Longitude));
            }
            NativeMap.AddPolygon(polygonOptions);
            CalculateArea();
        }
        /// <summary>
        /// Same as drawPolygon, but the pin whose one-based number equals tag gets the special icon
        /// and is placed at the given camera-centre coordinates.
        /// </summary>
        private void drawPolygonFineTune(int tag, double lat, double lng)
        {
            _map.Clear();
            lstPoints.Clear();
            for (int i = 0; i < lst.Count(); i++)
            {
                MarkerOptions mrk = lst[i];
                mrk.SetTitle("" + (i + 1));
                if (tag - 1 == i)
                {
                    mrk.SetIcon(GetCustomBitmapDescriptorFineTune((i + 1).ToString()));
                    mrk.SetPosition(new LatLng(lat, lng));
                }
                else
                {
                    mrk.SetIcon(GetCustomBitmapDescriptor((i + 1).ToString()));
                    lst[i] = mrk;
                }
                _map.AddMarker(mrk);
                lstPoints.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1}", mrk.Position.Latitude, mrk.Position.Longitude));
            }
            (Element as ExtMap).PinsOnMap = lstPoints;
            var polygonOptions = new PolygonOptions();
            polygonOptions.InvokeFillColor(1727987712);
            polygonOptions.InvokeStrokeColor(1711276287);
            polygonOptions.InvokeStrokeWidth(5);
            foreach (MarkerOptions mrk in lst)
            {
                polygonOptions.Add(new LatLng(mrk.Position.Latitude, mrk.Position.Longitude));
            }
            NativeMap.AddPolygon(polygonOptions);
            CalculateArea();
        }
        /// <summary>
        /// Looks up a drawable named "marker" plus the number in the package that holds
        /// Resource.Drawable.marker. If the lookup throws, it falls back to the plain "marker"
        /// drawable.
        /// </summary>
        int getMarkerImage(int i)
        {
            var resources = Android.App.Application.Context.Resources;
            try
            {
                return resources.GetIdentifier("marker" + i, "drawable", resources.GetResourcePackageName(Resource.Drawable.marker));
            }
            catch
            {
                return resources.GetIdentifier("marker", "drawable", resources.GetResourcePackageName(Resource.Drawable.marker));
            }
        }

        /// <summary>
        /// Draws the number in bold 40-px text onto a copy of the marker image. For a 100×120
        /// bitmap, text 22 px wide and bounds.Top of -29, x = 50 - 11 = 39 and y = 30 + 29 + 2 =
        /// 61. That puts the top of the text 2 px below the upper quarter.
        /// </summary>
        BitmapDescriptor GetCustomBitmapDescriptor(string text)
        {
            using (var paint = new Android.Graphics.Paint(Android.Graphics.PaintFlags.AntiAlias))
            using (var bounds = new Android.Graphics.Rect())
            using (var bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.marker_custom))
            {
                // A mutable copy is needed because a Canvas can only draw onto a mutable bitmap.
                var copyBitmap = bitmap.Copy(Android.Graphics.Bitmap.Config.Argb8888, isMutable: true);

                paint.TextSize = 40;

                paint.SetTypeface(Android.Graphics.Typeface.Create(Android.Graphics.Typeface.Default, Android.Graphics.TypefaceStyle.Bold));

                paint.GetTextBounds(text, 0, text.Length, bounds);

                var x = copyBitmap.Width / 2f - bounds.Width() / 2f;

                var y = copyBitmap.Height / 4f - bounds.Top + 2;




                var canvas = new Android.Graphics.Canvas(copyBitmap);

                canvas.DrawText(text, x, y, paint);

                return BitmapDescriptorFactory.FromBitmap(copyBitmap);
            }
        }
        /// <summary>
        /// Identical drawing on the special_marker image, used for the pin being fine-tuned.
        /// </summary>
        BitmapDescriptor GetCustomBitmapDescriptorFineTune(string text)
        {
            using (var paint = new Android.Graphics.Paint(Android.Graphics.PaintFlags.AntiAlias))
            using (var bounds = new Android.Graphics.Rect())
            using (var bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.special_marker))
            {
                var copyBitmap = bitmap.Copy(Android.Graphics.Bitmap.Config.Argb8888, isMutable: true);

                paint.TextSize = 40;

                paint.SetTypeface(Android.Graphics.Typeface.Create(Android.Graphics.Typeface.Default, Android.Graphics.TypefaceStyle.Bold));

                paint.GetTextBounds(text, 0, text.Length, bounds);

                var x = copyBitmap.Width / 2f - bounds.Width() / 2f;

                var y = copyBitmap.Height / 4f - bounds.Top + 2;




                var canvas = new Android.Graphics.Canvas(copyBitmap);

                canvas.DrawText(text, x, y, paint);

                return BitmapDescriptorFactory.FromBitmap(copyBitmap);
            }
        }

        /// <summary>
        /// Computes the area from lstPoints as a string, stores it on the element and converts it
        /// to the saved unit (default 0 when "AreaUnit" is unset or invalid). It shows the result
        /// with at most two decimals, so 1234.5678 becomes "1234.57". Any failure sets the label to
        /// "Area : Error".
        /// </summary>
        void CalculateArea()
        {
            try
            {
                Calculations calcs = new Calculations();
                string ar = calcs.GetArea(lstPoints);
                (Element as ExtMap).area = ar;
                int unit = 0;
                try
                {
                    unit = int.Parse(Application.Current.Properties["AreaUnit"].ToString());
                }
                catch { }
                double areaunited = AreaUnits.GetArea(double.Parse(ar), unit);
                (Element as ExtMap).lblArea.Text = string.Format("Area({0}):{1} , Perimeter(m):{2}", AreaUnits.GetAreaUnitSymbol(unit), areaunited.ToString("0.##"), calcs.GetPerimeter(lstPoints));

            }
            catch
            {
                (Element as ExtMap).lblArea.Text = string.Format("Area : Error");
            }
        }
    }
}
