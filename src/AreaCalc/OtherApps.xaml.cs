/*
 * Shows a fixed list of app entries on a page and opens the tapped entry's store link for the
 * running platform. The list field is the only shared state: each time the page appears,
 * OnAppearing empties it, AddData refills it with five entries in display order, and the same list
 * is then bound to the list view. A tap reads the tapped entry's Android link on Android and its
 * iOS link on any other platform, then hands that link to the system launcher.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherApps : ContentPage
    {
        /// <summary>
        /// Filled by AddData and bound as the list view's items, so its order is the on-screen
        /// order.
        /// </summary>
        List<AppData> lst = new List<AppData>();
        public OtherApps()
        {
            InitializeComponent();
        }


        protected override void OnAppearing()
        {
            base.Title = "Other Apps";

            // OnAppearing runs every time the page is shown, so without this clear each return
            // would append five more entries (5, then 10, then 15 rows).
            lst.Clear();
            AddData();

            listview.ItemsSource = lst;
        }

        /// <summary>
        /// Reads the tapped row's AppData and picks the link matching the current platform.
        /// </summary>
        void listviewExpenes_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var values = e.Item as AppData;

            string url = "";
            // Any platform string other than "Android" falls through to the iOS link.
            if (Device.RuntimePlatform == "Android")
            {
                url = values.URLandroid;
            }
            else
            {
                url = values.URLiOS;
            }
            // The launch task is discarded, so the handler returns at once; an empty or relative
            // link makes the Uri constructor throw before launching.
            _=Xamarin.Essentials.Launcher.OpenAsync(new Uri(url));
        }

        /// <summary>
        /// A fresh AppData is created before each entry is filled, so every row is a distinct
        /// object rather than five references to the last one.
        /// </summary>
        void AddData()
        {
            AppData appData = new AppData();
            appData.image = "finacemanageicon.png";
            appData.AppName = "Finance Manager";
            appData.AppDesc = "Feature rich App to manage your routine expense and income of your multiple projects.";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=in.obvotec.attendancetracker.ExpManager";
            appData.URLiOS = "https://itunes.apple.com/us/app/finance-manager-cs/id1326623491";

            lst.Add(appData);

            appData = new AppData();
            appData.image = "unit.png";
            appData.AppName = "Unit Converter";
            appData.AppDesc = "Convert units in 100+  different units.";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.mirorio.UnitConverterApp";
            appData.URLiOS = "https://itunes.apple.com/us/app/unit-converter-cs/id1297151778";

            lst.Add(appData);

            appData = new AppData();
            appData.image = "areavol.png";
            appData.AppName = "Math Solution - Area and Volume Calculator";
            appData.AppDesc = "Smart tool to calculate volume and area of different shapes along with other math formula.";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.mirorio.volume";
            appData.URLiOS = "https://itunes.apple.com/us/app/vehicle-mileage-expense/id1323777740";

            lst.Add(appData);

            appData = new AppData();
            appData.image = "toolboxicon.png";
            appData.AppName = "ToolBox";
            appData.AppDesc = "ToolBox is the complete package which offers 10+ utility functions";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=com.mirorio.smarttool";
            appData.URLiOS = "https://itunes.apple.com/us/app/world-clock-cs/id1300210844";

            lst.Add(appData);

            appData = new AppData();
            appData.image = "worldclock.png";
            appData.AppName = "World Clock";
            appData.AppDesc = "Check current/future time in other cities";
            appData.URLandroid = "https://play.google.com/store/apps/details?id=clock.obvotec.in";
            appData.URLiOS = "https://itunes.apple.com/us/app/world-clock-cs/id1300210844";

            lst.Add(appData);
        }
    }
}
