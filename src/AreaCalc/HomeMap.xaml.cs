/*
 * Drives a map page where points are placed, adjusted and deleted, then turned into an area
 * figure, a saved plot or a report. A reopened plot arrives through the constructor as AreaData,
 * and its pins are loaded onto the map. Tapping a pin records it in PinTBD, which the delete,
 * fine-tune and fine-tune-cancel handlers then act on, so a pin must be clicked or picked before
 * those run. Area, report and save all read the pins back from the map as "lat,lng" strings and
 * refuse to go on with fewer than three.
 */
using AreaCalc.Controls;
using AreaCalc.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace AreaCalc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeMap : ContentPage
    {
        /// <summary>
        /// Checklist rows for the delete-points popup, one per pin, where row index i stands for
        /// pin tag i+1; it is rebuilt each time that popup opens.
        /// </summary>
        private ObservableCollection<PointObj> lstPt = new ObservableCollection<PointObj>();
        private ObservableCollection<Pin> pins = new ObservableCollection<Pin>();
        /// <summary>
        /// The pin that the popup and the fine-tune bar act on. A pin click sets it, as do the
        /// picker and the fine-tune shortcut (which picks pin 1); it stays null until one of these
        /// runs.
        /// </summary>
        private MapTapEventArgs PinTBD;
        /// <summary>
        /// Non-null while a saved plot is being edited. Saving then overwrites the plot under its
        /// name instead of asking for one, and the iOS location lookup centres on its first pin.
        /// </summary>
        private AreaData AreaDataObj;
        private readonly object lockObj = new object();
        /// <summary>
        /// Lets the delete action run once per pin click: a click sets it and the first delete
        /// clears it, so repeated taps before the next click do nothing.
        /// </summary>
        bool chk = true;
        /// <summary>
        /// Limits the centring on the app's stored position to the first appearance of the page on
        /// non-iOS platforms.
        /// </summary>
        private bool IsLoadedOnce;

        public HomeMap(AreaData obj)
        {
            InitializeComponent();
            listviewArea.ItemTemplate = CreateAreaItemTemplate();
            listviewPlace.ItemTemplate = CreatePlaceItemTemplate();
            ItemsListView.ItemTemplate = CreatePointItemTemplate();
            map.PinClicked += Map_PinClicked;
            AreaDataObj = obj;
            if (AreaDataObj != null)
            {
                List<string> pinsLstr = new List<string>();
                // Rebuilds the saved pins as "lat,lng" strings, the same form that GetPins hands
                // back elsewhere in this page, before placing them on the map.
                foreach (var item in AreaDataObj.Pins)
                {
                    pinsLstr.Add($"{item.Lat},{item.Lng}");
                }
                map.SetPins(pinsLstr);
            }
            lblArea.Text = $"Area: 0.00 , Perimeter(m):0.00";
            // The label starts at zero, and the map control is given a reference to it.
            map.lblArea = lblArea;
        }

        protected override void OnAppearing()
        {
            // On iOS the position is looked up each time the page appears. The method returns
            // before the one-time centring below, so IsLoadedOnce stays false on that platform.
            if (Device.RuntimePlatform == "iOS")
            {
                GetCurrentLocation();
                return;
            }
            else
            {
                // The location is pushed in through MessagingCenter under "UpdateLocation", with
                // HomeMap as the sender type. The map then recentres on it with a 20 m radius. The
                // page appears again after the report, so the earlier subscription goes first.
                MessagingCenter.Unsubscribe<HomeMap, LocationEventArgs>(this, "UpdateLocation");
                MessagingCenter.Subscribe<HomeMap, LocationEventArgs>(this, "UpdateLocation", (sender, arg) =>
                {
                    map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(arg.Lat, arg.Lng), Distance.FromMeters(20)));
                });
            }
            // On the first appearance only, and only for a new plot, the view centres on
            // App.Latitude and App.Longitude; any exception from this is swallowed.
            if (!IsLoadedOnce)
            {
                try
                {
                    if (AreaDataObj == null)
                    {
                        map.MoveToRegion(MapSpan.FromCenterAndRadius(
                            new Position(App.Latitude, App.Longitude), Distance.FromMeters(20)));
                    }
                }
                catch (Exception)
                {
                }
                IsLoadedOnce = true;
            }
        }

        /// <summary>
        /// A saved plot is centred on its first pin with a 500 m radius, and the stored strings are
        /// parsed with the invariant culture. Otherwise the last known device fix is stored in
        /// App.Latitude and App.Longitude and shown at 20 m. Each failure, including a missing
        /// permission or a disabled service, leaves the map where it is.
        /// </summary>
        async void GetCurrentLocation()
        {
            try
            {
                if (AreaDataObj != null)
                {
                    map.MoveToRegion(MapSpan.FromCenterAndRadius(
                        new Position(double.Parse(AreaDataObj.Pins[0].Lat, CultureInfo.InvariantCulture),
                        double.Parse(AreaDataObj.Pins[0].Lng, CultureInfo.InvariantCulture)), Distance.FromMeters(500)));
                    return;
                }

                // This is null when no fix is cached, and then the map does not move.
                var location = await Xamarin.Essentials.Geolocation.GetLastKnownLocationAsync();

                if (location != null)
                {
                    App.Latitude = location.Latitude;
                    App.Longitude = location.Longitude;
                    map.MoveToRegion(MapSpan.FromCenterAndRadius(
                        new Position(location.Latitude, location.Longitude), Distance.FromMeters(20)));
                }
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException)
            {
                // Handle not supported on device exception  
            }
            catch (Xamarin.Essentials.FeatureNotEnabledException)
            {
                // Handle not enabled on device exception  
            }
            catch (Xamarin.Essentials.PermissionException)
            {
                // Handle permission exception  
            }
            catch (Exception)
            {
                // Unable to get location  
            }
        }

        /// <summary>
        /// Opens the pin popup for the tapped pin and re-arms the delete guard. The tag is the
        /// pin's 1-based number as text, so a one-digit tag such as "7" gets a left margin of -21
        /// and a two-digit tag such as "12" gets -24.
        /// </summary>
        private void Map_PinClicked(object sender, MapTapEventArgs e)
        {
            chk = true;
            ShowHidePopup(true);
            lblMarkerLabel.Text = e.Tag;
            if (int.Parse(e.Tag) <= 9)
            {
                lblMarkerLabel.Margin = new Thickness(-21, 12, 0, 0);
            }
            else
            {
                lblMarkerLabel.Margin = new Thickness(-24, 12, 0, 0);
            }
            PinTBD = e;
        }

        private void map_Tapped(object sender, MapTapEventArgs e)
        {
        }

        /// <summary>
        /// Switches to the fine-tune bar for PinTBD, which must already be set. The picker handler
        /// is detached while the items are rebuilt as "1" to "n" and the selection is set. This
        /// keeps those changes from running pickPoint_SelectedIndexChanged, and the handler is
        /// attached again at the end.
        /// </summary>
        private void FineTune_Tapped(object sender, System.EventArgs e)
        {
            tblMainBar.IsVisible = false;
            tblFineTune.IsVisible = true;
            // This local list holds the picker labels and is separate from the field of the same
            // name.
            List<string> lstPt = new List<string>();
            pickPoint.SelectedIndexChanged -= pickPoint_SelectedIndexChanged;
            pickPoint.ItemsSource = null;
            if (pickPoint.Items != null)
                pickPoint.Items.Clear();
            map.isFineTune = true;
            ShowHidePopup(false);
            for (int i = 0; i < map.GetPins().Count; i++)
            {
                lstPt.Add($"{1 + i}");
            }
            pickPoint.ItemsSource = lstPt;
            // Tells the map which pin is being adjusted; the picker handler updates it when
            // another point is chosen.
            map.fineTunePoint = PinTBD.Tag;
            map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(PinTBD.Position.Latitude,
                PinTBD.Position.Longitude), Distance.FromMeters(20)));
            // The tag is 1-based and the picker index is 0-based, so tag "3" selects index 2.
            pickPoint.SelectedIndex = int.Parse(PinTBD.Tag) - 1;
            pickPoint.SelectedIndexChanged += pickPoint_SelectedIndexChanged;
        }

        private void lblDelete_Tapped(object sender, System.EventArgs e)
        {
            lock (lockObj)
            {
                if (chk)
                {
                    chk = false;
                    ShowHidePopup(false);
                    // Deletes the pin that the stored click data points to, whose Tag identifies
                    // it.
                    map.Delete(this.PinTBD);
                }
            }
        }

        private void lblCancel_Tapped(object sender, System.EventArgs e)
        {
            ShowHidePopup(false);
        }

        /// <summary>
        /// Keeps the adjusted positions, leaves fine-tune mode and fits every point into view.
        /// </summary>
        private void imgDone_Tapped(object sender, System.EventArgs e)
        {
            tblMainBar.IsVisible = true;
            tblFineTune.IsVisible = false;
            map.isFineTune = false;
            map.FitPointsToScreen();
        }

        /// <summary>
        /// Puts the pin back by asking the map to move PinTBD's pin to the Position recorded when
        /// that pin was clicked or picked. NewPosition is set to the same value, so the pin ends
        /// where it started.
        /// </summary>
        private void imgCancel_Tapped(object sender, System.EventArgs e)
        {
            MapTapEventArgs tapEventArgs = new MapTapEventArgs();
            map.isFineTune = false;
            tapEventArgs.Position = this.PinTBD.Position;
            tapEventArgs.Tag = PinTBD.Tag;
            tapEventArgs.NewPosition = PinTBD.Position;
            map.ChangePinPosition(tapEventArgs);
            tblMainBar.IsVisible = true;
            tblFineTune.IsVisible = false;
            map.FitPointsToScreen();
        }

        /// <summary>
        /// A reopened or already-saved plot is overwritten under its name straight away. A new plot
        /// opens the name popup, which btnSaveArea_Clicked handles.
        /// </summary>
        private void imgSave_Tapped(object sender, System.EventArgs e)
        {
            if (map.GetPins().Count < 3)
            {
                overlayMessage.ShowMessage("Map should have atleast three points.", false, false);
                return;
            }
            if (AreaDataObj != null)
            {
                SaveArea(AreaDataObj.Areaname);
                return;
            }
            cntSavePopup.IsVisible = true;
        }

        /// <summary>
        /// Fills the delete checklist with every pin preselected, so confirming straight away
        /// removes all the points. ItemsSource is cleared and then reassigned around the refill.
        /// </summary>
        private void imgClear_Tapped(object sender, System.EventArgs e)
        {
            lstPt.Clear();
            ItemsListView.ItemsSource = null;
            for (int i = 0; i < map.GetPins().Count; i++)
            {
                lstPt.Add(new PointObj() { IsSelected = true, PointName = $"{1 + i}" });
            }
            ItemsListView.ItemsSource = lstPt;
            cntDeletePoints.IsVisible = true;
        }

        private void imgShowArea_Tapped(object sender, System.EventArgs e)
        {
            if (map.GetPins().Count < 3)
            {
                overlayMessage.ShowMessage("Map should have atleast three points.", false, false);
                return;
            }

            // GetArea returns text, which double.Parse reads with the current culture before
            // AreaUnits expands it into the listed units.
            Calculations obj = new Calculations();
            string area = obj.GetArea(map.GetPins());
            listviewArea.ItemsSource = AreaUnits.GetAreaList(double.Parse(area));
            cntAreaPopup.IsVisible = true;
        }

        private async void imgShowReport_Tapped(object sender, System.EventArgs e)
        {
            if (map.GetPins().Count < 3)
            {
                overlayMessage.ShowMessage("Map should have atleast three points.", false, false);
                return;
            }
            Calculations obj = new Calculations();
            string area = obj.GetArea(map.GetPins());
            await Navigation.PushAsync(new Report(map.GetPins(), double.Parse(area))
            { Title = "Report" });
        }

        /// <summary>
        /// Fine-tuning from the toolbar starts on point 1. PinTBD is built from the first pin's
        /// "lat,lng" string, with both positions equal, and then the popup's fine-tune path runs.
        /// </summary>
        private async void imgShowFineTune_Tapped(object sender, System.EventArgs e)
        {
            if (map.GetPins().Count == 0)
            {
                overlayMessage.ShowMessage("Map should have atleast one points.", false, false);
                return;
            }
            var lstpins = map.GetPins();
            string[] str = lstpins[0].Split(',');
            double lat = double.Parse(str[0], CultureInfo.InvariantCulture);
            double lng = double.Parse(str[1], CultureInfo.InvariantCulture);
            PinTBD = new MapTapEventArgs() { NewPosition = new Position(lat, lng), Position = new Position(lat, lng), Tag = "1" };
            FineTune_Tapped(sender, e);
        }

        private void btnCancelArea_Clicked(object sender, System.EventArgs e)
        {
            cntAreaPopup.IsVisible = false;
            listviewArea.ItemsSource = null;
        }

        private void imgAddPoint_Tapped(object sender, System.EventArgs e)
        {
            lstLngPopup.IsVisible = true;
        }

        #region "Methods"

        /// <summary>
        /// To show/hode popup
        /// </summary>
        /// <param name="chk"></param>
        private void ShowHidePopup(bool chk)
        {
            cntPopup.IsVisible = chk;
            cntPopup.IsEnabled = chk;
        }
        #endregion
        /// <summary>
        /// Checks run in this order: at least three points, a non-blank name, then a name not
        /// already saved. Each failure returns before the popup is hidden. The name is trimmed, so
        /// "  Farm " is checked and stored as "Farm".
        /// </summary>
        private void btnSaveArea_Clicked(object sender, System.EventArgs e)
        {
            if (map.GetPins().Count < 3)
            {
                overlayMessage.ShowMessage("Map should have atleast three points.", false, false);
                return;
            }
            if (string.IsNullOrEmpty(txtAreaName.Text?.Trim()))
            {
                lblSaveMessage.Text = "Enter Area name";
                return;
            }
            SavedData sd = new SavedData();
            if (sd.CheckFileName(txtAreaName.Text.Trim()))
            {
                lblSaveMessage.Text = "Area name already exists.";
                return;
            }
            SaveArea(txtAreaName.Text.Trim());
            cntSavePopup.IsVisible = false;
        }

        /// <summary>
        /// Each "lat,lng" pin string is split into text Lat and Lng without parsing, so the stored
        /// values are the map's strings exactly. The new AreaData then becomes the page's current
        /// plot.
        /// </summary>
        private void SaveArea(string name)
        {
            var pinLstStr = map.GetPins();
            List<LatLng> pinslstLatLng = new List<LatLng>();
            foreach (var item in pinLstStr)
            {
                pinslstLatLng.Add(new LatLng() { Lat = item.Split(',')[0], Lng = item.Split(',')[1] });
            }

            AreaData areaDataObj = new AreaData();
            areaDataObj.Areaname = name;
            areaDataObj.Pins = pinslstLatLng;
            SavedData s = new SavedData();
            s.SaveMyArea(areaDataObj);
            // From now on this plot is saved again under its name, like a reopened one.
            AreaDataObj = areaDataObj;
            overlayMessage.ShowMessage("Data Saved.", false, false);
        }

        /// <summary>
        /// Handles coordinates from lstLngPopup by dropping a pin there and centring on it at 20 m.
        /// A failure in parsing or on the map shows a message, and the progress overlay is hidden
        /// either way.
        /// </summary>
        private void lstLngPopup_position(object sender, CustomEventArg e)
        {
            try
            {
                overlayProgress.IsVisible = true;
                lstLngPopup.IsVisible = false;
                map.SetPin(double.Parse(e.Lat), double.Parse(e.Lng));
                map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(double.Parse(e.Lat), double.Parse(e.Lng)), Distance.FromMeters(20)));
            }
            catch
            {
                overlayMessage.ShowMessage("Unable to set marker.", false, false);
            }
            overlayProgress.IsVisible = false;
        }

        private void btnCancel_Clicked(object sender, System.EventArgs e)
        {
            cntSavePopup.IsVisible = false;
            txtAreaName.Text = "";
            lblSaveMessage.Text = "";
        }

        /// <summary>
        /// iOS opens the search panel inside the page, which SearchContent and listviewPlace serve;
        /// other platforms call GetDeviceInfo.LaunchPlaces instead.
        /// </summary>
        private void ImageButtonSearch_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                if (Device.RuntimePlatform.Equals("iOS"))
                {
                    cntSearchPlace.IsVisible = true;
                }
                else
                {
                    GetDeviceInfo.LaunchPlaces();
                }
            }
            catch (Exception)
            {
                DisplayAlert("Error", "Unable to start search. ", "OK");
            }
        }

        /// <summary>
        /// Queries places once the text has at least three characters, so "Par" searches while "Pa"
        /// hides the list. Each keystroke starts its own async lookup, and an error leaves the list
        /// as it was.
        /// </summary>
        private async void SearchContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                var txt = SearchContent.Text;
                if (txt != null && txt.Length >= 3)
                {
                    var place = await AreaCalc.Helper.GetDeviceInfo.GetPlaces(txt);
                    listviewPlace.ItemsSource = place;
                    listviewPlace.IsVisible = true;
                }
                else
                {
                    listviewPlace.IsVisible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes the search panel, clears the text and centres on the chosen place at 500 m. An
        /// item that is not a Place becomes null, and the exception that follows is swallowed.
        /// </summary>
        private void CountryList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                SearchContent.Unfocus();
                Place selectedLocation = e.Item as Place;
                cntSearchPlace.IsVisible = false;
                SearchContent.Text = "";
                map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(selectedLocation.Latitude, selectedLocation.Logitude), Distance.FromMeters(500)));
            }
            catch
            {
            }
        }

        private void btnCancelSearch_Clicked(object sender, System.EventArgs e)
        {
            cntSearchPlace.IsVisible = false;
            SearchContent.Text = "";
        }

        private void btnCloseHelp_Clicked(object sender, System.EventArgs e)
        {
            cntHelp.IsVisible = false;
        }

        private void MnuHelp_Clicked(object sender, System.EventArgs e)
        {
            cntHelp.IsVisible = true;
        }

        private void MnuFineTune_Clicked(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Moves fine-tuning to the chosen point: index i maps to pin i from GetPins and to tag
        /// i+1, so index 0 is tag "1". PinTBD is replaced, so a later cancel restores this point's
        /// position, not that of the point first opened.
        /// </summary>
        private void pickPoint_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var lstpins = map.GetPins();
            int i = pickPoint.SelectedIndex;
            string[] str = lstpins[i].Split(',');
            double lat = double.Parse(str[0], CultureInfo.InvariantCulture);
            double lng = double.Parse(str[1], CultureInfo.InvariantCulture);
            PinTBD = new MapTapEventArgs() { NewPosition = new Position(lat, lng), Position = new Position(lat, lng), Tag = (1 + i).ToString() };
            map.fineTunePoint = PinTBD.Tag;
            map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(PinTBD.Position.Latitude,
                PinTBD.Position.Longitude), Distance.FromMeters(20)));
        }

        /// <summary>
        /// Walks the checklist from the last row to the first, so with rows 2 and 4 checked, tag
        /// "4" is deleted before tag "2". Each delete request carries only a Tag, which is the row
        /// index plus one.
        /// </summary>
        private void btnDeletePoints_Clicked(object sender, System.EventArgs e)
        {
            cntDeletePoints.IsVisible = false;
            for (int i = lstPt.Count - 1; i >= 0; i--)
            {
                if (lstPt[i].IsSelected)
                {
                    MapTapEventArgs d = new MapTapEventArgs() { Tag = (1 + i).ToString() };
                    map.Delete(d);
                }
            }
        }

        private void btnDeletePointClose_Clicked(object sender, System.EventArgs e)
        {
            cntDeletePoints.IsVisible = false;
        }
    }
}
