using System.Collections.Generic;

namespace AreaCalc.Helper
{
    /// <summary>A saved plot: its name and its corners in drawing order.</summary>
    public class AreaData
    {
        public string Areaname { get; set; }
        public List<LatLng> Pins { get; set; }
    }

    /// <summary>A corner as the text it was drawn with.</summary>
    public class LatLng
    {
        public string Lat { get; set; }
        public string Lng { get; set; }
    }
}
