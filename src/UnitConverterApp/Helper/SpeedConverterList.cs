/*
 * Lists speed units and converts a typed value into every unit through meters per second. Each
 * unit stores factor in meters and factor2 in seconds, so one unit equals factor / factor2 m/s.
 * GetValueList scales the input into that base, then divides back out for each row of a freshly
 * built list. GetList returns the same table with no values computed.
 */
using System;
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    public class SpeedConverterList : BaseList
    {  
        public override ObservableCollection<UnitData> GetList()
        {
            return UnitData();
        }

        /// <summary>
        /// Example: "36" in kilometer/hour gives 36 * 1000 / 3600 = 10 m/s, and mile/hour then
        /// shows 10 / 1609.344 * 3600 ≈ 22.37. double.Parse throws on text that is not a number and
        /// reads the decimal separator of the current culture.
        /// </summary>
        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            double baseValue = double.Parse(val) * objData.factor / objData.factor2;
            // A new list is built on each call, so results from an earlier call are never reused.
            var data = UnitData();
            for (int i = 0; i < data.Count; i++)
            {
                var data1 = data[i];
                data1.BaseValue = baseValue / data1.factor * data1.factor2;
                // Writing the element back makes the update take effect even if UnitData is a
                // value type.
                data[i] = data1;
            }
            return data;
        }  

        /// <summary>
        /// Every factor2 here is nonzero, which the divisions in GetValueList rely on. A new unit
        /// must keep it nonzero.
        /// </summary>
        ObservableCollection<UnitData> UnitData()
        {
            var data = new ObservableCollection<UnitData>();

            UnitData datares = new UnitData();

            datares = new UnitData();
            datares.ID = 1;
            datares.UnitName = "meter/second";
            datares.UnitDesc = "meter/second";
            datares.factor = 1;
            datares.factor2 = 1;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 2;
            datares.UnitName = "meter/minute";
            datares.UnitDesc = "meter/minute";
            datares.factor = 1;
            datares.factor2 = 60;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 3;
            datares.UnitName = "meter/hour";
            datares.UnitDesc = "meter/hour";
            datares.factor = 1;
            datares.factor2 = 3600;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 4;
            datares.UnitName = "kilometer/hour";
            datares.UnitDesc = "kilometer/hour";
            datares.factor = 1000;
            datares.factor2 = 3600;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 5;
            datares.UnitName = "kilometer/second";
            datares.UnitDesc = "kilometer/second";
            datares.factor = 1000;
            datares.factor2 = 1;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 6;
            datares.UnitName = "kilometer/minute";
            datares.UnitDesc = "kilometer/minute";
            datares.factor = 1000;
            datares.factor2 = 60;
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 7;
            datares.UnitName = "mile/hour";
            datares.UnitDesc = "mile/hour";
            datares.factor = 1609.344;
            datares.factor2 = 3600;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 8;
            datares.UnitName = "mile/second";
            datares.UnitDesc = "mile/second";
            datares.factor = 1609.344;
            datares.factor2 = 1;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 9;
            datares.UnitName = "mile/minute";
            datares.UnitDesc = "mile/minute";
            datares.factor = 1609.344;
            datares.factor2 = 60;
            data.Add(datares);

            return data;
        }


        /// <summary>
        /// GetValueList does not call these two overrides; speed conversion runs entirely through
        /// factor and factor2.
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
