using System;
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    /// <summary>
    /// A category whose units differ by a ratio only: factor is how many of the unit make one base
    /// unit. The base is divided and multiplied in GetValueList, as in VolumeList and WeightList.
    /// </summary>
    public abstract class FactorList : BaseList
    {
        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            double baseValue = double.Parse(val) / objData.factor;
            var data = GetList();
            foreach (var unit in data)
            {
                unit.BaseValue = baseValue * unit.factor;
            }
            return data;
        }

        protected override double ConvertFromBase(int subid, double val)
        {
            throw new NotImplementedException();
        }

        protected override double ConvertToBase(int subid, double val)
        {
            throw new NotImplementedException();
        }
    }
}
