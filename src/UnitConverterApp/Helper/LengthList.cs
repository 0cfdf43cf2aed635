/*
 * Lists ten length units by their count per meter, for FactorList.GetValueList to convert through
 * meters. The imperial and nautical factors are written as one over the unit's length in meters,
 * so the defined lengths stay readable.
 */
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    /// <summary>Length units in terms of meters; factor is the unit's count per meter.</summary>
    public class LengthList : FactorList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            // Example: 1 Mile divided by 1/1609.344 is 1609.344 m, which the Foot row turns into
            // 1609.344 / 0.3048 = 5280 and the Kilometer row into 1.609344.
            return new ObservableCollection<UnitData>
            {
                new UnitData { ID = 1, UnitName = "Meter", UnitDesc = "Meter", UnitSymbol = "m", factor = 1 },
                new UnitData { ID = 2, UnitName = "Kilometer", UnitDesc = "Kilometer", UnitSymbol = "km", factor = 0.001 },
                new UnitData { ID = 3, UnitName = "Centimeter", UnitDesc = "Centimeter", UnitSymbol = "cm", factor = 100 },
                new UnitData { ID = 4, UnitName = "Millimeter", UnitDesc = "Millimeter", UnitSymbol = "mm", factor = 1000 },
                new UnitData { ID = 5, UnitName = "Micrometer", UnitDesc = "Micrometer", UnitSymbol = "µm", factor = 1000000 },
                new UnitData { ID = 6, UnitName = "Mile", UnitDesc = "Mile", UnitSymbol = "mi", factor = 1 / 1609.344 },
                new UnitData { ID = 7, UnitName = "Yard", UnitDesc = "Yard", UnitSymbol = "yd", factor = 1 / 0.9144 },
                new UnitData { ID = 8, UnitName = "Foot", UnitDesc = "Foot", UnitSymbol = "ft", factor = 1 / 0.3048 },
                new UnitData { ID = 9, UnitName = "Inch", UnitDesc = "Inch", UnitSymbol = "in", factor = 1 / 0.0254 },
                new UnitData { ID = 10, UnitName = "Nautical Mile", UnitDesc = "Nautical Mile", UnitSymbol = "nmi", factor = 1 / 1852.0 },
            };
        }
    }
}
