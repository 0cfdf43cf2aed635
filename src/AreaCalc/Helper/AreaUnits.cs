using System.Collections.Generic;
using System.Linq;

namespace AreaCalc.Helper
{
    /// <summary>
    /// The table of area units. A unit's index in GetList is what Settings stores; index 0 is the
    /// square metre, the unit that areas are computed in.
    /// </summary>
    public static class AreaUnits
    {
        static readonly (string Name, string Symbol, double SquareMetres)[] Units =
        {
            ("Square Meter", "m²", 1),
            ("Square Kilometer", "km²", 1000000),
            ("Hectare", "ha", 10000),
            ("Acre", "ac", 4046.8564224),
            ("Square Feet", "ft²", 0.09290304),
            ("Square Yard", "yd²", 0.83612736),
            ("Square Inch", "in²", 0.00064516),
            ("Square Mile", "mi²", 2589988.110336),
            ("Square Centimeter", "cm²", 0.0001),
            ("Are", "a", 100),
        };

        public static List<UnitData> GetList()
        {
            return Units.Select(u => new UnitData { UnitName = u.Name }).ToList();
        }

        /// <summary>One row per unit holding the given square metres in that unit.</summary>
        public static List<UnitData> GetAreaList(double squareMetres)
        {
            return Units.Select(u => new UnitData { UnitName = u.Name, Area = squareMetres / u.SquareMetres }).ToList();
        }

        /// <summary>One row per unit holding the amount, given in unit unitIndex, in that unit.</summary>
        public static List<UnitData> GetAreaList(double amount, int unitIndex)
        {
            return GetAreaList(amount * Units[unitIndex].SquareMetres);
        }

        public static double GetArea(double squareMetres, int unit)
        {
            return squareMetres / Units[unit].SquareMetres;
        }

        public static string GetAreaUnitSymbol(int unit)
        {
            return Units[unit].Symbol;
        }
    }

    /// <summary>A unit's name with an area in that unit.</summary>
    public class UnitData
    {
        public string UnitName { get; set; }
        public double Area { get; set; }
    }
}
