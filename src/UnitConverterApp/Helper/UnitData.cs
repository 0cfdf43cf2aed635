namespace UnitConverterApp.Helper
{
    /// <summary>One unit of a converter category, with the converted value once computed.</summary>
    public class UnitData
    {
        public int ID { get; set; }
        public string UnitName { get; set; }
        public string UnitDesc { get; set; }
        public string UnitSymbol { get; set; }
        public double factor { get; set; }
        public double factor2 { get; set; }
        public double PlusFactor { get; set; }
        public double BaseValue { get; set; }
        public string BaseValueDisplay { get; set; }
    }
}
