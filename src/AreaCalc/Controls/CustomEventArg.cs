/*
 * Holds a latitude and longitude pair, each kept as a string.
 */
namespace AreaCalc.Controls
{
    public class CustomEventArg
    {
        public string Lat { get; set; }
        public string Lng { get; set; }
    }
}
