/*
 * Wraps a Xamarin.Forms Map so that map actions (tap, pin click, delete, move, clear, add, fit to
 * screen, map-type change) become events carrying a MapTapEventArgs or null, and subscribed
 * handlers do the actual work. It also exposes shared state that callers and handlers read and
 * write directly: a fine-tune flag, an area label, the area string and a list of pin strings.
 */
using Xamarin.Forms.Maps;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace AreaCalc.Controls
{
    public class ExtMap : Map
    {
        public bool isFineTune;
        public Label lblArea;
        public string fineTunePoint = "";
        public event EventHandler<MapTapEventArgs> Tapped;
        public event EventHandler<MapTapEventArgs> PinClicked;
        internal event EventHandler<MapTapEventArgs> PinDelete;
        internal event EventHandler<MapTapEventArgs> PinLocationChanged;
        internal event EventHandler<MapTapEventArgs> ClearPins;
        internal event EventHandler<MapTapEventArgs> AddNewPin;
        internal event EventHandler<MapTapEventArgs> FitToScreen;
        internal event EventHandler<MapTapEventArgs> ChangeMapTypeEvent;
        /// <summary>
        /// Starts as "0.00", and GetArea returns it unchanged. Nothing here recomputes it, so
        /// whatever updates the area must assign this string.
        /// </summary>
        internal string area = "0.00";

        public ExtMap()
        {

        }

        public ExtMap(MapSpan region) : base(region)
        {
        }

        public void OnTap(Position coordinate)
        {
            // Tapped handlers run before App.SetPosition stores the tapped coordinate.
            OnTap(new MapTapEventArgs()
            {
                Position = coordinate
            });
            App.SetPosition(coordinate.Latitude, coordinate.Longitude);
        }


        public void Pin_Clicked(object sender, MapTapEventArgs e)
        {
            PinClicked?.Invoke(this, e);
        }

        protected virtual void OnTap(MapTapEventArgs e)
        {
            Tapped?.Invoke(this, e);
        }

        public void Delete(MapTapEventArgs e)
        {
            // A null argument is dropped silently, whereas ChangePinPosition forwards whatever it
            // receives.
            if (e != null)
            {
                PinDelete?.Invoke(this, e);
            }
        }

        public void ChangePinPosition(MapTapEventArgs e)
        {
            PinLocationChanged?.Invoke(this, e);
        }

        public void ClearMarker()
        {
            // ClearPins, FitToScreen and ChangeMapTypeEvent handlers receive null args and must
            // not read them.
            ClearPins?.Invoke(this, null);
        }

        public List<string> GetPins()
        {
            // Created lazily so that callers never get null. If SetPins assigned null, the next
            // call replaces it with an empty list.
            if (PinsOnMap == null)
            {
                PinsOnMap = new List<string>();
            }
            return PinsOnMap;
        }

        public void SetPins(List<string> lst)
        {
            // Keeps the caller's reference, so later edits to lst show up in PinsOnMap.
            PinsOnMap = lst;
        }

        internal List<string> PinsOnMap { get; set; }

        public void SetPin(double lat, double lng)
        {
            var e = new MapTapEventArgs();
            e.Position = new Position(lat, lng);
            AddNewPin?.Invoke(this, e);
        }

        public void FitPointsToScreen()
        {
            FitToScreen?.Invoke(this, null);
        }

        public string GetArea()
        {
            return area;
        }

        public void ChangeMapType()
        {
            ChangeMapTypeEvent?.Invoke(this, null);
        }
    }

    public class MapTapEventArgs : EventArgs
    {
        public Position Position { get; set; }
        public string Tag { get; set; }
        /// <summary>
        /// SetPin and OnTap set only Position, so Tag and NewPosition stay at their defaults unless
        /// the caller fills them.
        /// </summary>
        public Position NewPosition { get; set; }
    }
}
