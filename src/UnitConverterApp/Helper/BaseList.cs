using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    /// <summary>
    /// A category of units. GetValueList turns a value given in one unit into every unit of the
    /// category, going through the category's base unit.
    /// </summary>
    public abstract class BaseList
    {
        public abstract ObservableCollection<UnitData> GetList();

        public abstract ObservableCollection<UnitData> GetValueList(string val, UnitData objData);

        protected abstract double ConvertFromBase(int subid, double val);

        protected abstract double ConvertToBase(int subid, double val);
    }
}
