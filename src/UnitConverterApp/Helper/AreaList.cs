using System.Collections.ObjectModel;
using AreaCalc.Helper;

namespace UnitConverterApp.Helper
{
    /// <summary>
    /// Area units, taken from AreaUnits so that both area tables agree; factor is the unit's count
    /// per square meter.
    /// </summary>
    public class AreaList : FactorList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            var data = new ObservableCollection<UnitData>();
            var units = AreaUnits.GetList();
            for (int i = 0; i < units.Count; i++)
            {
                data.Add(new UnitData
                {
                    ID = i + 1,
                    UnitName = units[i].UnitName,
                    UnitDesc = units[i].UnitName,
                    UnitSymbol = AreaUnits.GetAreaUnitSymbol(i),
                    factor = AreaUnits.GetArea(1, i)
                });
            }
            return data;
        }
    }
}
