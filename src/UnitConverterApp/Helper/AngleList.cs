/*
 * Lists the six angle units, each with its count per degree, for FactorList.GetValueList to
 * convert through degrees.
 */
using System;
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    /// <summary>Angle units in terms of degrees; factor is the unit's count per degree.</summary>
    public class AngleList : FactorList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            // A new collection per call lets GetValueList fill in BaseValue without touching lists
            // handed out before. Example: 1 rad is 1 / (π/180) ≈ 57.2958°, which the Minute of arc
            // row turns into about 3437.75.
            return new ObservableCollection<UnitData>
            {
                new UnitData { ID = 1, UnitName = "Degree", UnitDesc = "Degree", UnitSymbol = "°", factor = 1 },
                new UnitData { ID = 2, UnitName = "Radian", UnitDesc = "Radian", UnitSymbol = "rad", factor = Math.PI / 180 },
                new UnitData { ID = 3, UnitName = "Gradian", UnitDesc = "Gradian", UnitSymbol = "grad", factor = 400 / 360.0 },
                new UnitData { ID = 4, UnitName = "Minute of arc", UnitDesc = "Minute of arc", UnitSymbol = "'", factor = 60 },
                new UnitData { ID = 5, UnitName = "Second of arc", UnitDesc = "Second of arc", UnitSymbol = "\"", factor = 3600 },
                new UnitData { ID = 6, UnitName = "Revolution", UnitDesc = "Revolution", UnitSymbol = "rev", factor = 1 / 360.0 },
            };
        }
    }
}
