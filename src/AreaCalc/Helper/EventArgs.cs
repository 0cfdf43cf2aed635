namespace AreaCalc.Helper
{
    /// <summary>A place picked on the device, sent to the map page as "UpdateLocation".</summary>
    public class LocationEventArgs
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    /// <summary>One sensor reading, sent to the compass page as "UpdateAddress".</summary>
    public class PositionEventArgs
    {
        public decimal XValue { get; set; }
        public decimal YValue { get; set; }
        public decimal ZValue { get; set; }
        public string SensorName { get; set; }
    }
}
