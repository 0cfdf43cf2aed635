/*
 * Lists six pressure units by their count per pascal, for FactorList.GetValueList to convert
 * through pascals.
 */
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    /// <summary>Pressure units in terms of pascals; factor is the unit's count per pascal.</summary>
    public class PressureList : FactorList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            // Example: 1 Atmosphere divided by 1/101325 is 101325 Pa. That gives 760 Torr, 1.01325
            // bar and 101325 / 6894.757293168 ≈ 14.696 psi.
            return new ObservableCollection<UnitData>
            {
                new UnitData { ID = 1, UnitName = "Pascal", UnitDesc = "Pascal", UnitSymbol = "Pa", factor = 1 },
                new UnitData { ID = 2, UnitName = "Kilopascal", UnitDesc = "Kilopascal", UnitSymbol = "kPa", factor = 0.001 },
                new UnitData { ID = 3, UnitName = "Bar", UnitDesc = "Bar", UnitSymbol = "bar", factor = 0.00001 },
                new UnitData { ID = 4, UnitName = "Atmosphere", UnitDesc = "Atmosphere", UnitSymbol = "atm", factor = 1 / 101325.0 },
                new UnitData { ID = 5, UnitName = "Pound per square inch", UnitDesc = "Pound per square inch", UnitSymbol = "psi", factor = 1 / 6894.757293168 },
                new UnitData { ID = 6, UnitName = "Torr", UnitDesc = "Torr", UnitSymbol = "Torr", factor = 760 / 101325.0 },
            };
        }
    }
}
