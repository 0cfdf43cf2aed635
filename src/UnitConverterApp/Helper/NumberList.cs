/*
 * Converts a whole number between bases 2 to 16. GetValueList reads the text digit by digit in the
 * chosen unit's base, and ToBase writes the result out in each row's base. Both use Digits, where
 * a character's position is its digit value, and both work on BigInteger so that long inputs do
 * not overflow.
 */
using System;
using System.Collections.ObjectModel;
using System.Numerics;

namespace UnitConverterApp.Helper
{
    /// <summary>
    /// Number bases; factor is the base. A value is read in the base of the chosen unit and
    /// written in each unit's own base into BaseValueDisplay.
    /// </summary>
    public class NumberList : BaseList
    {
        const string Digits = "0123456789ABCDEF";

        public override ObservableCollection<UnitData> GetList()
        {
            return new ObservableCollection<UnitData>
            {
                new UnitData { ID = 1, UnitName = "Decimal", UnitDesc = "Base 10", factor = 10 },
                new UnitData { ID = 2, UnitName = "Binary", UnitDesc = "Base 2", factor = 2 },
                new UnitData { ID = 3, UnitName = "Octal", UnitDesc = "Base 8", factor = 8 },
                new UnitData { ID = 4, UnitName = "Hexadecimal", UnitDesc = "Base 16", factor = 16 },
                new UnitData { ID = 5, UnitName = "Base 2", UnitDesc = "Base 2", factor = 2 },
                new UnitData { ID = 6, UnitName = "Base 3", UnitDesc = "Base 3", factor = 3 },
                new UnitData { ID = 7, UnitName = "Base 4", UnitDesc = "Base 4", factor = 4 },
                new UnitData { ID = 8, UnitName = "Base 5", UnitDesc = "Base 5", factor = 5 },
                new UnitData { ID = 9, UnitName = "Base 6", UnitDesc = "Base 6", factor = 6 },
            };
        }

        public override ObservableCollection<UnitData> GetValueList(string val, UnitData objData)
        {
            BigInteger number = BigInteger.Zero;
            // Trimming and upper-casing make "ff" and " FF " read the same, and an empty string
            // leaves number at zero. Example in base 16: F gives 15, then 15 × 16 + 15 = 255.
            foreach (char c in val.Trim().ToUpperInvariant())
            {
                number = number * (int)objData.factor + Digits.IndexOf(c);
            }
            var data = GetList();
            foreach (var unit in data)
            {
                unit.BaseValue = (double)number;
                unit.BaseValueDisplay = ToBase(number, (int)unit.factor);
            }
            return data;
        }

        static string ToBase(BigInteger number, int numberBase)
        {
            string text = "";
            // The do-while runs at least once, so zero is written as "0" rather than an empty
            // string. Example: 255 in base 8 takes the digits 7, 7 and 3 from the right and gives
            // "377".
            do
            {
                text = Digits[(int)(number % numberBase)] + text;
                number /= numberBase;
            } while (number > 0);
            return text;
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
