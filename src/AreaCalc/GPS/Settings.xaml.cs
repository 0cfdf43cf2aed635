/*
 * Lets the user choose a map type and an area unit, and stores each choice as its picker index in
 * Application.Current.Properties under KeyConstants.MAPTYPE and KeyConstants.AREAUNIT. The
 * constructor fills both pickers, OnAppearing restores the stored indexes each time the page
 * shows, and the save handler writes them back and reports the result through overlayMessage.
 */
using AreaCalc.Helper;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.GPS
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Settings : ContentPage
    {
        /// <summary>
        /// The order sets the stored meaning: index 0 is Street, 1 Satellite, 2 Hybrid, so
        /// reordering changes what a saved MAPTYPE refers to.
        /// </summary>
        List<string> lstMapType = new List<string>();
        public Settings()
        {
            InitializeComponent();
            lstMapType.Add("Street");
            lstMapType.Add("Satellite");
            lstMapType.Add("Hybrid");

            pickerMapType.ItemsSource = lstMapType;
            pickerAreaUnit.ItemsSource = AreaUnits.GetList();
            pickerAreaUnit.ItemDisplayBinding = new Binding("UnitName");//to display description in dropdown
        }
        protected override void OnAppearing()
        {
            try
            {
                pickerMapType.SelectedIndex = 0;
                //fetch maptype
                if (Application.Current.Properties.ContainsKey(KeyConstants.MAPTYPE))
                {
                    // A stored 2 goes through ToString and int.Parse to select Hybrid; a value
                    // that won't parse throws, and the empty catch skips the rest of the restore.
                    int mapType = int.Parse(Application.Current.Properties[KeyConstants.MAPTYPE].ToString());
                    pickerMapType.SelectedIndex = mapType;
                }

                pickerAreaUnit.SelectedIndex = 0;
                //fetch area unit
                if (Application.Current.Properties.ContainsKey(KeyConstants.AREAUNIT))
                {
                    int areaType = int.Parse(Application.Current.Properties[KeyConstants.AREAUNIT].ToString());
                    pickerAreaUnit.SelectedIndex = areaType;
                }
            }
            catch { }
        }
        private void btnSaveSettings_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (pickerMapType.SelectedIndex < 0)
                {
                    overlayMessage.ShowMessage("Select map type", false, true);
                    return;
                }
                // Map type is stored before the area unit is checked, so a missing area unit still
                // leaves the new map type saved.
                Application.Current.Properties[KeyConstants.MAPTYPE] = pickerMapType.SelectedIndex;
                if (pickerAreaUnit.SelectedIndex < 0)
                {
                    overlayMessage.ShowMessage("Select Area unit", false, true);
                    return;
                }
                Application.Current.Properties[KeyConstants.AREAUNIT] = pickerAreaUnit.SelectedIndex;
                overlayMessage.ShowMessage("Settings saved", true, false);
            }
            catch
            {
                overlayMessage.ShowMessage("Unable to save! Please try again", false, true);
            }
        }
    }
}
