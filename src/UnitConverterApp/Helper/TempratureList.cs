/*
 * Lists four temperature scales and converts a value into all of them through Celsius. Because the
 * scales differ by an offset as well as a ratio, a single multiplier cannot convert between them.
 * Instead, GetValueList calls ConvertToBase with the source unit's ID and ConvertFromBase for each
 * row, matching units by ID. Each shown result is rounded to two decimals.
 */
using System;
using System.Collections.ObjectModel;

namespace UnitConverterApp.Helper
{
    public class TempratureList : BaseList
    {
        public override ObservableCollection<UnitData> GetList()
        {
            return UnitData();
        }

        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            // Example: 212 in Fahrenheit gives (212 - 32) / 1.8 = 100 °C. Kelvin then shows 373.15
            // and Rankine (100 + 273.15) * 1.8 = 671.67.
            double baseValue = ConvertToBase(objData.ID, double.Parse(val)); 
            var data = UnitData();
            for (int i = 0; i < data.Count; i++)
            {
                var data1 = data[i];

                // Only the shown values are rounded, using Math.Round's default round-to-even rule
                // at midpoints. The Celsius base itself stays unrounded.
                data1.BaseValue = Math.Round(ConvertFromBase(data1.ID, baseValue), 2);                
                data[i] = data1;
            }
            return data;
        }
         

        /// <summary>
        /// The factor and PlusFactor set here are not read by the conversion, which uses the
        /// constants in the two switch statements. Any change to a scale must be made there.
        /// </summary>
        ObservableCollection<UnitData> UnitData()
        {
            var data = new ObservableCollection<UnitData>();

            UnitData datares = new UnitData();
            datares.ID = 1;
            datares.UnitName = "Celsius";
            datares.UnitDesc = "Celsius";
            datares.PlusFactor = 0;
            datares.factor = 1;
            datares.UnitSymbol = "°C";
            datares.BaseValue = 1;
            data.Add(datares);
             

            datares = new UnitData();
            datares.ID = 2;
            datares.UnitName = "Kelvin";
            datares.UnitDesc = "Kelvin";
            datares.PlusFactor = 273.15;
            datares.factor = 1;
            datares.UnitSymbol = "K";
            datares.BaseValue = 0;
            data.Add(datares);


            datares = new UnitData();
            datares.ID = 3;
            datares.UnitName = "Fahrenheit";
            datares.UnitDesc = "Fahrenheit";
            datares.factor = 1.8;
            datares.PlusFactor = 32;
            datares.UnitSymbol = "°F";
            datares.BaseValue = 0;
            data.Add(datares);

            datares = new UnitData();
            datares.ID = 4;
            datares.UnitName = "Rankine";
            datares.UnitDesc = "Rankine";
            datares.factor = 1.8;
            datares.PlusFactor = -491.67;
            datares.UnitSymbol = "°R";
            datares.BaseValue = 0;
            data.Add(datares);

            return data;
        }

        protected override double ConvertFromBase(int subid, double val)
        {
            double result = 0;
            // An ID without a case yields 0, so every unit in the list needs a matching case in
            // both methods.
            switch (subid)
            {
                case 1:
                    result = val ;
                    break;
                case 2:
                    result =  val + 273.15;
                    break;
                case 3:
                    result = val * 1.8 + 32; 
                    break;
                case 4:
                    result = (val + 273.15) * 1.8;  
                    break;
                default:break;    
            }
            return result;
        }

        protected override double ConvertToBase(int subid, double val)
        {
            double result = 0;

            switch (subid)
            {
                case 1:
                    result = val;
                    break;
                case 2:
                    result = val + -273.15;
                    break;
                case 3:
                    result = (val - 32)/ 1.8;
                    break;
                case 4:
                    // 491.67 equals 273.15 * 1.8, so this exactly inverts case 4 of
                    // ConvertFromBase.
                    result = (val- 491.67)/ 1.8;
                    break;
                default: break;

            }
            return result;
        }
    }
}
