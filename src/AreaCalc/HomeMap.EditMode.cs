using System;
using System.Diagnostics;
using Xamarin.Essentials;
using AreaCalc.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc
{
    /// <summary>
    /// This is main map controller. This is the home page controller. This controller contains below functionality.
    ///  1. When creating new Area, draw line on map to complete boundary.
    ///  2. Fix points on map if current location of user is not accurate.
    ///  3. Delete points from map. This will delete multiple points selected at a time.
    ///  4. Reset map on current location.
    ///  5. Search place/location on map and display result on top of map in custom dialog box.
    ///  6. Save new Area for future reference
    ///  7. Display advertise banner on home page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeMap : ContentPage
    {
        /// <summary>
        /// Constructor to initialize the controls.
        /// </summary>
        public HomeMap()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize all data points while loading page
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            SetCurrentLocation(true, false);
            InitAds();

            // Set display unit as unit defined by user
            App.DisplayUnit = Preferences.Get(StaticValue.DefaultUnit, 0);//Default displayes area in m^2
            pickPoint.SelectedIndex = App.DisplayUnit;

            // This list is bound again on each appearance because LoadPointsInEditMode replaces
            // the collection instance.
            ItemsListView.ItemsSource = App.litPoints;//Set points to the list in the delete points popup.

            if (App.AreaInEditMode)//If the user is editing already available area, enable action to modify the area. Modify area options form bottom/save popup.
            {
                LoadPointsInEditMode();
            }

            //Set current area name (parent label) on main screen.
            lblArea.Text = App.CurrentArea == null ? "" : App.CurrentArea.Name;
        }

        /// <summary>
        /// when going in edit mode, do as below.
        ///  1.  Clear existing points
        ///  2. Add all fresh points - The point for currently selected area
        ///  3. Show modify options
        ///  4. Load area on the map.
        /// </summary>
        private void LoadPointsInEditMode()
        {
            // A fresh collection is needed before replaying, otherwise the saved points would be
            // appended after whatever points the page already held.
            App.litPoints = new ObservableCollection<PlacePointData>();
            ItemsListView.ItemsSource = App.litPoints;

            // Each saved point is replayed through OnMapClick so the list and the map markers are
            // rebuilt in the same order, keeping list index and map index aligned.
            foreach (var itm in App.CurrentPoints)
            {
                if (itm != null && itm.position != null)
                {
                    OnMapClick(itm.position);
                }
            }

            // Labels are cleared after the replay because OnMapClick creates every point without
            // one.
            foreach (var itm in App.litPoints)
            {
                itm.label = null;
            }

            map.PointManage(LongTap: false);
            lblArea.Text = App.CurrentArea == null ? "" : App.CurrentArea.Name;

            ShowHideAreaOptionPopup(IsShow: true);


            ShowArea();
        }

        /// <summary>
        /// A map on click event. New point will be added to the point collection and it will show up in the points list.
        /// New point is added on map/google coordinates.
        /// </summary>
        /// <param name="latLng"></param>
        /// <param name="caption"></param>
        private void OnMapClick(AreaCalc.Controls.Position latLng, string caption = null)
        {
            PlacePointData objPnt = new PlacePointData() { color = Xamarin.Forms.Color.Black, position = latLng, title = caption };
            App.litPoints.Add(objPnt);
            // The new count is passed after the Add, so the first point is numbered 1, not 0.
            map.PointAdd(objPnt, App.litPoints.Count);
        }

        /// <summary>
        /// Custom event arguments with selected points
        /// </summary>
        public class PointSelectedEventArgs : EventArgs
        {
            public PlacePointData objPoint { get; set; }
        }

        /// <summary>
        /// Handle/load points if selected from the points list - undo action to remove this point
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsListView_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    var objItem = e.SelectedItemIndex;

                    var objPoint = e.SelectedItem == null ? null : (PlacePointData)e.SelectedItem;

                    if (objPoint != null)
                    {

                        if (objItem >= 0)
                        {
                            // In edit mode too the list was rebuilt from the saved points in map
                            // order (LoadPointsInEditMode), so the list index is the map index.
                            map.PointRemove(true, objItem);
                        }

                        // Both branches of OnListPointTapped handle a point with a position by
                        // adding it again at the end of the list and map, which redraws it after
                        // the removal above.
                        OnListPointTapped(objPoint);//Call this again to redraw
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Handle the taps raised by the map
        ///  1. After setting the current location, hide the overlay
        ///  2. On long press, show latitude and longitude of the point
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_Tapped(object sender, MapTapEventArgs e)
        {
            if (e != null)
            {

                // The map reports which action raised the tap through a text name, so these
                // strings must match what the map control sends.
                if (e.sender == "SetCurrentLocation")
                {
                    ShowHideOverlay(showLoader: false);
                }
                else if (e.sender == "LongPress")
                {
                    ShowLatLong(e.position);
                }
                // The title is updated for every tap kind, including the two handled above.
                SetAreaTitle(e.sender);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Edit mode is cleared on leaving, so coming back to the page starts a new area unless
            // edit mode is set again first.
            App.AreaInEditMode = false;
        }

        /// <summary>
        /// This will be called on tapping an item in the points list.
        /// </summary>
        /// <param name="e"></param>
        void OnListPointTapped(PlacePointData e)
        {
            if (e == null)
                return;

            // A point with no position but an address is resolved through the address lookup; any
            // other point goes straight to the map, even when its position is null.
            if (e != null &&
                e.position == null &&
    !string.IsNullOrEmpty(e.Address))
            {
                if (e != null)
                {
                    GetLatLongFromAddress(e);
                }
            }
            else
            {
                OnMapClick(e.position, e.title);
            }
        }
    }
}
