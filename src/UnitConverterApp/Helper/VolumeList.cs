/*
 * Lists volume units and converts a value into all of them through liters. Each unit's factor is
 * how many of that unit make one liter, the opposite of the time table. GetValueList therefore
 * divides the input by the source factor to get liters, then multiplies by each row's factor.
 * GetList returns the table with its preset BaseValue entries, which GetValueList overwrites on
 * every row.
 */
using System;
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{ 
    public class VolumeList : BaseList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            return UnitData();
        }

        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            // Example: "1" in US Gallon gives 1 / 0.2641721769 ≈ 3.7854 L, shown as about 3785.4
            // Milliliter, 128 US Fluid Ounce and 0.0037854 Cubic Meter. A zero factor would divide
            // to infinity, but none of the listed factors is zero.
            double baseValue = double.Parse(val) / objData.factor;
            var data = UnitData();
            for (int i = 0; i < data.Count; i++)
            {
                var data1 = data[i];
                // The source row gets back the typed value, since dividing and multiplying by the
                // same factor cancel apart from floating-point rounding.
                data1.BaseValue = (baseValue * (data1.factor));
                data[i] = data1;
            }
            return data;
        }





        /// <summary>
        /// Factors must stay in units per liter. Entering a unit's size in liters instead would
        /// invert its results.
        /// </summary>
        ObservableCollection<UnitData> UnitData()
        {
            var data = new ObservableCollection<UnitData>();

            UnitData datares = new UnitData();

            datares = new UnitData();
            datares.ID = 1;
            datares.UnitName = "Liter";
            datares.UnitDesc = "Liter";
            datares.factor = 1;
            datares.UnitSymbol = "L";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 2;
            datares.UnitName = "Milliliter";
            datares.UnitDesc = "Milliliter";
            // Milliliter and Cubic Centimeter share the factor 1000, so their rows always show the
            // same number.
            datares.factor = 1000;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 3;
            datares.UnitName = "Cubic Meter";
            datares.UnitDesc = "Cubic Meter";
            // 0.001 cubic meters per liter. The BaseValue of 1 below only appears before any
            // conversion, since GetValueList replaces it.
            datares.factor = 0.001;
            datares.UnitSymbol = "";
            datares.BaseValue = 1;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 4;
            datares.UnitName = "Cubic Kilometer";
            datares.UnitDesc = "Cubic Kilometer";
            // A liter is 10^-12 of a cubic kilometer, so values in this row are very small for
            // everyday inputs.
            datares.factor = Math.Pow(10,-12);
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 5;
            datares.UnitName = "Cubic Centimeter";
            datares.UnitDesc = "Cubic Centimeter";
            datares.factor = 1000;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 6;
            datares.UnitName = "Cubic Millimeter";
            datares.UnitDesc = "Cubic Millimeter";
            datares.factor = 1000000;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 7;
            datares.UnitName = "US Gallon";
            datares.UnitDesc = "US Gallon";
            // The US entries agree with each other: quart is 4 times gallon, pint 2 times quart,
            // cup 2 times pint, fluid ounce 8 times cup, tablespoon 2 times fluid ounce and
            // teaspoon 3 times tablespoon.
            datares.factor = 0.2641721769;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 8;
            datares.UnitName = "US Quart";
            datares.UnitDesc = "US Quart";
            datares.factor = 1.0566887074;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 9;
            datares.UnitName = "US Pint";
            datares.UnitDesc = "US Pint";
            datares.factor = 2.1133774149;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 10;
            datares.UnitName = "US Cup";
            datares.UnitDesc = "US Cup";
            datares.factor = 4.2267548297;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 11;
            datares.UnitName = "US Fluid Ounce";
            datares.UnitDesc = "US Fluid Ounce";
            datares.factor = 33.814038638;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 12;
            datares.UnitName = "US Table Spoon";
            datares.UnitDesc = "US Table Spoon";
            datares.factor = 67.628077276;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 13;
            datares.UnitName = "US Tea Spoon";
            datares.UnitDesc = "US Tea Spoon";
            datares.factor = 202.88423183;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 14;
            datares.UnitName = "Imperial Gallon";
            datares.UnitDesc = "Imperial Gallon";
            // The imperial entries chain as follows: quart is 4 times gallon, pint 2 times quart,
            // fluid ounce 20 times pint, tablespoon 1.6 times fluid ounce and teaspoon 3 times
            // tablespoon.
            datares.factor = 0.2199692483;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 15;
            datares.UnitName = "Imperial Quart";
            datares.UnitDesc = "Imperial Quart";
            datares.factor = 0.8798769932;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 16;
            datares.UnitName = "Imperial Pint";
            datares.UnitDesc = "Imperial Pint";
            datares.factor = 1.7597539864;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 17;
            datares.UnitName = "Imperial Fluid Ounce";
            datares.UnitDesc = "Imperial Fluid Ounce";
            datares.factor = 35.195079728;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 18;
            datares.UnitName = "Imperial Table Spoon";
            datares.UnitDesc = "Imperial Table Spoon";
            datares.factor = 56.312127565;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);



            datares = new UnitData();
            datares.ID = 19;
            datares.UnitName = "Imperial Tea Spoon";
            datares.UnitDesc = "Imperial Tea Spoon";
            datares.factor = 168.93638269;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 20;
            datares.UnitName = "Cubic Mile";
            datares.UnitDesc = "Cubic Mile";
            // Written as a mantissa times Math.Pow(10, -13), giving about 2.4e-13 cubic miles per
            // liter.
            datares.factor = 2.399128636  * Math.Pow(10,-13);
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 21;
            datares.UnitName = "Cubic Yard";
            datares.UnitDesc = "Cubic Yard";
            // Cubic Yard, Foot and Inch chain as 27 feet per yard and 1728 inches per foot:
            // 0.0013079506 * 27 ≈ 0.0353146667, and that times 1728 ≈ 61.0237.
            datares.factor = 0.0013079506;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);




            datares = new UnitData();
            datares.ID = 22;
            datares.UnitName = "Cubic Foot";
            datares.UnitDesc = "Cubic Foot";
            datares.factor = 0.0353146667;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);



            datares = new UnitData();
            datares.ID = 23;
            datares.UnitName = "Cubic Inch";
            datares.UnitDesc = "Cubic Inch";
            datares.factor = 61.023744095;
            datares.UnitSymbol = "";
            datares.BaseValue = 0;
            data.Add(datares);



            return data;
        }




        /// <summary>
        /// GetValueList does not call these overrides, and they return 0 whatever the input.
        /// </summary>
        protected override double ConvertFromBase(int subid, double val)
        {
            return 0;
        }

        protected override double ConvertToBase(int subid, double val)
        {
            return 0;
        }
    }
}
