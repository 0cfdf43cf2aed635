namespace AreaCalc.Helper
{
    /// <summary>A place found by the search, with where it lies.</summary>
    public class Place
    {
        public string description { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        public double Latitude { get; set; }
        public double Logitude { get; set; }
    }
}
