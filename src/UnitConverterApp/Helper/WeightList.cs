/*
 * Lists mass units and converts a value into all of them through kilograms. Each factor is how
 * many of that unit make one kilogram. GetValueList divides the input by the source factor, then
 * multiplies the result by each row's factor in a freshly built list. No rounding is applied.
 */
using System;
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    public class WeightList : BaseList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            return UnitData();
        }

        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            // Example: "1" in Pound gives 1 / 2.2046244202 ≈ 0.45359 kg, shown as about 453.59
            // Gram, 16.0 Ounce and 0.0005 Short Ton. Empty or non-numeric text makes double.Parse
            // throw before any list is built.
            double baseValue = double.Parse(val) / objData.factor;
            var data = UnitData();
            for (int i = 0; i < data.Count; i++)
            {
                var data1 = data[i];
                // Large factors give large results: 1 kg shows as about 6.02e26 in the Atomic Mass
                // Unit row.
                data1.BaseValue = (baseValue * (data1.factor));
                data[i] = data1;
            }
            return data;
        }





        /// <summary>
        /// A new unit needs a nonzero factor in units per kilogram. The Kilogram row's BaseValue of
        /// 1 is only a preset that GetValueList replaces.
        /// </summary>
        ObservableCollection<UnitData> UnitData()
        {
            var data = new ObservableCollection<UnitData>();

            UnitData datares = new UnitData();
            datares.ID = 1;
            datares.UnitName = "Kilogram";
            datares.UnitDesc = "Kilogram";
            datares.factor = 1;
            datares.UnitSymbol = "";
            datares.BaseValue = 1;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 2;
            datares.UnitName = "Gram";
            datares.UnitDesc = "Gram";
            datares.factor = 1000;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 3;
            datares.UnitName = "Milligram";
            datares.UnitDesc = "Milligram";
            datares.factor = 1000000;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 4;
            datares.UnitName = "Metric Ton";
            datares.UnitDesc = "Metric Ton";
            datares.factor = 0.001;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 5;
            datares.UnitName = "Long Ton";
            datares.UnitDesc = "Long Ton";
            // Long Ton and Short Ton are each under a thousandth per kilogram, about 1016 kg and
            // 907 kg per unit respectively.
            datares.factor = 0.0009842073;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 6;
            datares.UnitName = "Short Ton";
            datares.UnitDesc = "Short Ton";
            datares.factor = 0.0011023122;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 7;
            datares.UnitName = "Pound";
            datares.UnitDesc = "Pound";
            datares.factor = 2.2046244202;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 8;
            datares.UnitName = "Ounce";
            datares.UnitDesc = "Ounce";
            datares.factor = 35.273990723;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 9;
            datares.UnitName = "Carrat";
            datares.UnitDesc = "Carrat";
            // 5000 per kilogram, so one unit of this row is 0.2 g.
            datares.factor = 5000;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 10;
            datares.UnitName = "Atomic Mass Unit";
            datares.UnitDesc = "Atomic Mass Unit";
            // About 6.022e26 per kilogram, built from a mantissa times Math.Pow(10, 26).
            datares.factor = 6.022136652 * Math.Pow(10,26);
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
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
