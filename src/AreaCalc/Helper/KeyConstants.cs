namespace AreaCalc.Helper
{
    /// <summary>Keys of Application.Current.Properties; the map renderers read the same literals.</summary>
    public static class KeyConstants
    {
        public const string MAPTYPE = "MapType";
        public const string AREAUNIT = "AreaUnit";
    }
}
