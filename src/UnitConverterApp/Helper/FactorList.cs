using System.Collections.ObjectModel;
using System.Linq;

namespace UnitConverterApp.Helper
{
    /// <summary>
    /// A category whose units differ by a ratio only: factor is how many of the unit make one base
    /// unit, as in VolumeList and WeightList.
    /// </summary>
    public abstract class FactorList : BaseList
    {
        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            double baseValue = ConvertToBase(objData.ID, double.Parse(val));
            var data = GetList();
            foreach (var unit in data)
            {
                unit.BaseValue = ConvertFromBase(unit.ID, baseValue);
            }
            return data;
        }

        protected override double ConvertFromBase(int subid, double val)
        {
            return val * Factor(subid);
        }

        protected override double ConvertToBase(int subid, double val)
        {
            return val / Factor(subid);
        }

        double Factor(int subid)
        {
            return GetList().First(u => u.ID == subid).factor;
        }
    }
}
