/*
 * Shows the saved areas in a list that is reloaded each time the page appears, with a message when
 * there are none. Tapping a row opens that area on the map. The delete icon remembers its row's
 * area and opens a confirmation control, whose delete event removes the area by name and reloads
 * the list. The report icon turns the area's pins into coordinate strings, computes the area and
 * opens a report.
 */
using AreaCalc.Controls;
using AreaCalc.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.GPS
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyFiles : ContentPage
    {
        /// <summary>
        /// Set by the delete icon tap and read only when the confirmation control raises its delete
        /// event.
        /// </summary>
        private AreaData DeletedAreaObj;
        private ObservableCollection<AreaData> lstArea = new ObservableCollection<AreaData>();
        public MyFiles()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            Title = "Saved Area";

            SavedData objSave = new SavedData();
            // Reloading here lets areas saved on other pages appear when the user returns.
            lstArea = objSave.GetSavedArea();
            lstMyArea.ItemsSource = lstArea;
            if (lstArea.Count <= 0)
            {
                overlayMessage.ShowMessage("You do not have any saved area.", false, false);
            }
        }

        private async void lstMyArea_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            overlayProgress.IsVisible = true;
            // Clears the selection highlight so the row does not stay selected after coming back.
            lstMyArea.SelectedItem = null;
            var data = e.Item as AreaData;
            await Navigation.PushAsync(new HomeMap(data) { Title = "GPS Area" });
            overlayProgress.IsVisible = false;
        }
        private void DeleteAreaConfirmCtl_DeleteButtonEvent(object sender, EventArgs e)
        {
            try
            {
                SavedData objSave = new SavedData();
                objSave.DeleteFileName(DeletedAreaObj.Areaname);
                // The whole collection is reloaded and rebound rather than the one item being
                // removed.
                lstArea = objSave.GetSavedArea();
                lstMyArea.ItemsSource = lstArea;
            }
            catch
            {
                // Any exception from the delete or the reload ends up here, and the list keeps its
                // earlier binding.
                overlayMessage.ShowMessage("Unable to delete.", false, true);
            }
        }
        private void TapGestureDeleteArea_Tapped(object sender, EventArgs e)
        {
            var ImgBtn = (ImageButton)sender;
            DeletedAreaObj = ImgBtn.BindingContext as AreaData;
            DeleteAreaConfirmCtl.Show();
        }

        private async void TapGestureReport_Tapped(object sender, EventArgs e)
        {
            var ImgBtn = (ImageButton)sender;
            var obj = ImgBtn.BindingContext as AreaData;
            List<string> lstLatLon = new List<string>();
            foreach (var item in obj.Pins)
            {
                // Each pin becomes a "lat,lng" string, e.g. Lat 12.5 and Lng 77.1 give
                // "12.5,77.1".
                lstLatLon.Add(string.Format("{0},{1}", item.Lat, item.Lng));
            }
            Calculations objCalc = new Calculations();
            var area = objCalc.GetArea(lstLatLon);
            // GetArea returns text, which double.Parse converts and throws on if it is not
            // numeric.
            await Navigation.PushAsync(new Report(lstLatLon, double.Parse(area)) { Title = "Report" });
        }
    }
}
