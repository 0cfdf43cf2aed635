/*
 * Extends the map with zoom enabled and a center lookup supplied through an internal delegate.
 */
using System;
using Xamarin.Forms.Maps;

namespace AreaCalc.Controls
{
    public class MapFineExt : Map
    {
        public MapFineExt()
        {
            this.HasZoomEnabled = true;
        }
        internal Func<Position> NativeGetMapCenterLocation { get; set; }
        public Position GetMapCenterLocation()
        {
            // With no delegate set, returns a default Position, latitude and longitude zero.
            if (NativeGetMapCenterLocation != null)
                return NativeGetMapCenterLocation();
            else
                return new Position();
        }
    }
}
