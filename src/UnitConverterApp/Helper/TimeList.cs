/*
 * Lists time units and converts a value into all of them through seconds. Each unit's factor is
 * its length in seconds. GetValueList multiplies the input by the source factor, then divides that
 * total by each row's factor in a freshly built list. No rounding is applied.
 */
using System;
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    public class TimeList : BaseList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            return UnitData();
        }

        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            // Example: "2" in Hour gives 2 * 3600 = 7200 s, shown as 120 Minute, 7200000
            // Millisecond and 7200 / 86400 ≈ 0.0833 Day.
            double baseValue = double.Parse(val) * objData.factor;
            var data = UnitData();
            for (int i = 0; i < data.Count; i++)
            {
                var data1 = data[i];
                // Every listed factor is nonzero, so this division never divides by zero for these
                // units.
                data1.BaseValue = (baseValue / (data1.factor));
                data[i] = data1;
            }
            return data;
        }




        ObservableCollection<UnitData> UnitData()
        {
            var data = new ObservableCollection<UnitData>();

            UnitData datares = new UnitData();

            datares = new UnitData();
            datares.ID = 1;
            datares.UnitName = "Second";
            datares.UnitDesc = "Second";
            datares.UnitSymbol = "s";
            datares.factor = 1;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 2;
            datares.UnitName = "Millisecond";
            datares.UnitDesc = "Millisecond";
            datares.UnitSymbol = "ms";
            // The sub-second factors come from Math.Pow, so they are the nearest doubles to those
            // powers of ten, and results can carry tiny binary rounding errors.
            datares.factor = Math.Pow(10,-3);
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 3;
            datares.UnitName = "Microsecond";
            datares.UnitDesc = "Microsecond";
            datares.UnitSymbol = "??";
            datares.factor = Math.Pow(10, -6);
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 4;
            datares.UnitName = "Nanosecond";
            datares.UnitDesc = "Nanosecond";
            datares.UnitSymbol = "??";
            datares.factor = Math.Pow(10, -9);
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 5;
            datares.UnitName = "Picosecond";
            datares.UnitDesc = "Picosecond";
            datares.UnitSymbol = "??";
            datares.factor = Math.Pow(10, -12);
            data.Add(datares);

            // The units from here on are longer than a second, so the list order does not follow
            // unit size.
            datares = new UnitData();
            datares.ID = 6;
            datares.UnitName = "Hour";
            datares.UnitDesc = "Hour";
            datares.factor = 3600;
            datares.UnitSymbol = "Hr";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 7;
            datares.UnitName = "Minute";
            datares.UnitDesc = "Minute";
            datares.UnitSymbol = "min";
            datares.factor = 60;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 8;
            datares.UnitName = "Day";
            datares.UnitDesc = "Day";
            datares.UnitSymbol = "d";
            datares.factor = 86400;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 9;
            datares.UnitName = "Week";
            datares.UnitDesc = "Week";
            datares.factor = 604800;
            datares.UnitSymbol = "W";
            data.Add(datares);


            return data;
        }

        /// <summary>
        /// Not called by GetValueList, which converts through factor alone.
        /// </summary>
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
