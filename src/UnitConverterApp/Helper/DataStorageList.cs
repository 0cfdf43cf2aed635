/*
 * Lists six data-storage units by their count per byte, in binary steps of 1024, for
 * FactorList.GetValueList to convert through bytes.
 */
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    /// <summary>Data storage units in terms of bytes (1024 per step); factor is the unit's count per byte.</summary>
    public class DataStorageList : FactorList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            // Example: 1 Kilobyte divided by its factor 1/1024 gives 1024 bytes, so the Bit row
            // shows 8192 and the Megabyte row 1/1024 ≈ 0.000977.
            return new ObservableCollection<UnitData>
            {
                new UnitData { ID = 1, UnitName = "Bit", UnitDesc = "Bit", UnitSymbol = "b", factor = 8 },
                new UnitData { ID = 2, UnitName = "Byte", UnitDesc = "Byte", UnitSymbol = "B", factor = 1 },
                new UnitData { ID = 3, UnitName = "Kilobyte", UnitDesc = "Kilobyte", UnitSymbol = "KB", factor = 1 / 1024.0 },
                new UnitData { ID = 4, UnitName = "Megabyte", UnitDesc = "Megabyte", UnitSymbol = "MB", factor = 1 / 1048576.0 },
                new UnitData { ID = 5, UnitName = "Gigabyte", UnitDesc = "Gigabyte", UnitSymbol = "GB", factor = 1 / 1073741824.0 },
                new UnitData { ID = 6, UnitName = "Terabyte", UnitDesc = "Terabyte", UnitSymbol = "TB", factor = 1 / 1099511627776.0 },
            };
        }
    }
}
