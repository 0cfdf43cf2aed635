/*
 * Converts a number typed in one base into the other bases offered by a picker. The picker is
 * filled from a NumberList. Each edit to the entry is uppercased and stripped of the characters
 * the selected unit's ID does not allow. Convert then asks the same list object for the converted
 * values and shows them in the list view. Changing the picker swaps the keyboard and reruns that
 * filtering, and leaving the entry empty puts back "0".
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using UnitConverterApp.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.UnitConverter
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConvertNumber : ContentPage
    {
        /// <summary>
        /// Kept after LoadData so that Convert can ask the same object for the converted values.
        /// </summary>
        BaseList baseList;
        ObservableCollection<UnitData> list = new ObservableCollection<UnitData>();
        public ConvertNumber()
        {
            InitializeComponent();
            LoadData();
        }
        void LoadData()
        {
            baseList = new NumberList();
            list = baseList.GetList();
            picker.ItemsSource = list;
            picker.ItemDisplayBinding = new Binding(nameof(UnitData.UnitName));
            // Convert and the text filter both read SelectedItem, so a unit is chosen as soon as
            // the page loads.
            picker.SelectedIndex = 0;
          
        }
        private void txtValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Uppercasing first lets lowercase hex letters through case 4, so "1af" becomes "1AF".
            var newtextvalue = txtValue.Text.ToUpper();
            var selectVal = picker.SelectedItem as UnitData;
            // Each ID keeps its own characters: 1 keeps any digit, 2 and 5 keep only 0 and 1, 3
            // keeps 0–7, and 4 keeps 0–9 and A–F. IDs 6 to 9 keep the digits below 3, 4, 5 and 6
            // in turn. Writing Text back raises TextChanged again only when the filtered text
            // differs, so the cycle stops once every character is allowed. An ID outside 1–9
            // leaves the text as typed.
            switch (selectVal.ID)
            {
                case 1:
                    {
                        txtValue.Text = new string(newtextvalue.Where(char.IsDigit).ToArray());
                        break;
                    }
                case 2:
                    {
                        txtValue.Text = new string( newtextvalue.Where(x => x == '1' || x == '0').ToArray());
                        break;
                    }
                case 3:
                    {
                        txtValue.Text = new string(newtextvalue.Where(x => x == '0' || x == '1' || x == '2' || x == '3'|| x == '4' || x == '5' || x == '6' || x == '7').ToArray());
                        break;
                    }
                case 4:
                    {
                        txtValue.Text = new string(newtextvalue.Where(x => x == '0' || x == '1' || x == '2' || x == '3' || x == '4' || x == '5' || x == '6' || x == '7' || x=='8' || x=='9' || x== 'A' || x == 'B' ||x=='C' || x=='D' || x=='E' || x=='F').ToArray());
                        break;
                    }
                case 5:
                    {
                        txtValue.Text = new string(newtextvalue.Where(x => x == '0' || x == '1').ToArray());
                        break;
                    }
                case 6:
                    {
                        txtValue.Text = new string(newtextvalue.Where(x => x == '0' || x == '1' || x == '2').ToArray());
                        break;
                    }
                case 7:
                    {
                        txtValue.Text = new string(newtextvalue.Where(x => x == '0' || x == '1' || x == '2' || x == '3').ToArray());
                        break;
                    }
                case 8:
                    {
                        txtValue.Text = new string(newtextvalue.Where(x => x == '0' || x == '1' || x == '2' || x == '3' || x == '4').ToArray());
                        break;
                    }
                case 9:
                    {
                        txtValue.Text = new string(newtextvalue.Where(x => x == '0' || x == '1' || x == '2' || x == '3'|| x=='4' || x=='5').ToArray());
                        break;
                    }

            }

            Convert();

        }
       
    

        private void picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectVal = picker.SelectedItem as UnitData;
            
            // Only ID 4 accepts letters, so only it gets the full keyboard.
            if (selectVal.ID == 4)
            {
                txtValue.Keyboard = Keyboard.Default;
            }
            else
            {
                txtValue.Keyboard = Keyboard.Numeric;
            }
            // Reruns the filter for the new unit, so "1A" under ID 4 becomes "1" after switching
            // to ID 2, and then converts it.
            txtValue_TextChanged(null, null);
        }
        void Convert()
        {   
            // The filtered text is applied only after TextChanged returns, so the text here may
            // still hold characters outside the chosen base. The list is only replaced when the
            // text is a number in that base (hex letters included); otherwise the previous list
            // stays on screen, and the pass with the filtered text converts it.
            var selectVal = picker.SelectedItem as UnitData;
            // The first factor characters form the valid digits. Factor 8 gives "01234567", so
            // "17" converts while "19" leaves the list as it was.
            var digits = "0123456789ABCDEF".Substring(0, (int)selectVal.factor);
            if (txtValue.Text.Trim().Length > 0 && txtValue.Text.Trim().ToUpper().All(digits.Contains))
            {
              
                    ObservableCollection<UnitData> valueList = baseList.GetValueList(txtValue.Text.Trim(), selectVal);
                    listview.ItemsSource = valueList;
            }
        }

        private void listview_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection keeps a tapped row from staying highlighted.
            listview.SelectedItem = null;
        }

        private void txtValue_Unfocused(object sender, FocusEventArgs e)
        {
            if(string.IsNullOrEmpty(txtValue.Text))
            {
                // Setting "0" raises TextChanged, so the list then shows the conversions of zero.
                txtValue.Text = "0";
            }
        }
    }
}
