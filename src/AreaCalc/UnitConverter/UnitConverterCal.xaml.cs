/*
 * Shows a conversion page for one unit family, chosen by an integer id. The constructor calls
 * LoadData, which builds the matching BaseList and fills the picker from its unit list. After
 * that, the text and picker handlers both run Convert. Convert parses the number and hands it,
 * with the selected unit, to the same BaseList to fill the results list. baseList is the state
 * both steps share, so LoadData has to run before any conversion.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UnitConverterApp.Helper;
using System.Collections.ObjectModel;

namespace AreaCalc.UnitConverter
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnitConverterCal : ContentPage
    {
        int ID;
        /// <summary>
        /// Set once by LoadData and reused by Convert, so each conversion uses the unit family that
        /// filled the picker.
        /// </summary>
        BaseList baseList;
        ObservableCollection<UnitData> list = new ObservableCollection<UnitData>();
        public UnitConverterCal(int id)
        {
            InitializeComponent();
            ID = id;
            LoadData(id);

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        private void LoadData(int id)
        {
            // Ids 1 to 6 and 8 to 11 each map to one list class; the picker items and all later
            // conversions come from that one instance.
            switch (id)
            {
                case 1:
                    baseList = new LengthList();
                    list = baseList.GetList();
                    break;
                case 2:
                    baseList = new TempratureList();
                    list = baseList.GetList();
                    break;
                case 3:
                    baseList = new AreaList();
                    list = baseList.GetList();
                    break;
                case 4:
                    baseList = new VolumeList();
                    list = baseList.GetList();
                    break;
                case 5:
                    baseList = new TimeList();
                    list = baseList.GetList();
                    break;
                case 6:
                    baseList = new WeightList();
                    list = baseList.GetList();
                    break;
                case 8:
                    baseList = new DataStorageList();
                    list = baseList.GetList();
                    break;
                case 9:
                    baseList = new AngleList();
                    list = baseList.GetList();
                    break;
                case 10:
                    baseList = new SpeedConverterList();
                    list = baseList.GetList();
                    break;
                case 11:
                    baseList = new PressureList();
                    list = baseList.GetList();
                    break;

            }
            picker.ItemsSource = list;
            picker.ItemDisplayBinding = new Binding("UnitName");
            // Selecting the first unit raises SelectedIndexChanged, so a conversion can run
            // straight away with the current text.
            picker.SelectedIndex = 0;
        }





        private void txtValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            Convert();
        }

        private void picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            Convert();
        }

        private void Convert()
        {
            double val = 0;
            // Leading and trailing spaces are trimmed first; text that still does not parse, such
            // as "" or "abc", is skipped and the previous results stay shown.
            if (Double.TryParse(txtValue.Text.Trim(), out val))
            {
                UnitData data = picker.SelectedItem as UnitData;

                // The parsed value is passed on as a string, so input like " 2.50 " reaches
                // GetValueList as "2.5".
                var newList = baseList.GetValueList(val.ToString(), data);
                listview.ItemsSource = newList;
            }
        }

        private void listview_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection stops a tapped row from staying highlighted.
            listview.SelectedItem = null;
        }

        private void txtValue_Unfocused(object sender, FocusEventArgs e)
        {
            if (string.IsNullOrEmpty(txtValue.Text))
            {
                // Writing "0" raises TextChanged, so the results are recalculated for zero.
                txtValue.Text = "0";
            }
        }
    }
}
