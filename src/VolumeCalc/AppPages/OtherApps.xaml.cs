/*
 * Shows a fixed list of four apps and opens the store page of whichever one is tapped. Each time
 * the page appears, OnAppearing empties the shared list, refills it through AddData and sets it as
 * the list view's items source. The tap handler then reads the tapped AppData and picks its
 * Android or iOS link based on the runtime platform.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherApps : ContentPage
    {
        List<AppData> lst = new List<AppData>();

        public OtherApps()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            Title = "Other Apps";
            // OnAppearing runs on every appearance while the field lives as long as the page, so
            // without clearing, each return to the page would append another four rows.
            lst.Clear();
            AddData();
            listview.ItemsSource = lst;
        }

        void listviewExpenes_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            AppData iData = e.Item as AppData;
            string URL = "";
            // Any platform other than Android, not only iOS, takes the iOS link; only the Android
            // branch resets the selection.
            if (Device.RuntimePlatform=="Android")
            {
                URL = iData.URLandroid;
                listview.SelectedItem = null;
            }
            else
            {
                URL = iData.URLiOS;
            }
            // The address is handed to the operating system, which opens it outside this app.
            Device.OpenUri(new Uri(URL));

        }

        private void AddData()
        {
            // Each entry gets its own new instance before it is added, so the list holds four
            // distinct objects in display order rather than one object four times.
            AppData ad = new AppData();
            ad.image = "finacemanageicon.png";
            ad.AppName = "Finance Manager";
            ad.AppDesc = "Feature rich App to manage your routine expense and income of your multiple projects.";
            ad.URLandroid = "https://play.google.com/store/apps/details?id=in.obvotec.attendancetracker.ExpManager";
            ad.URLiOS = "https://itunes.apple.com/us/app/finance-manager-cs/id1326623491";

            lst.Add(ad);

            ad = new AppData();
            ad.image = "agecal.png";
            ad.AppName = "Age Calculator";
            ad.AppDesc = "Calulate difference between two dates in Year,Month,Days,Hours,Minutes and seconds";
            ad.URLandroid = "https://play.google.com/store/apps/details?id=in.obvotec.AgeCalculator";
            ad.URLiOS = "https://itunes.apple.com/us/app/age-calculator-cs/id1297151778";

            lst.Add(ad);

            ad = new AppData();
            ad.image = "worldclock.png";
            ad.AppName = "World Clock";
            ad.AppDesc = "Check current/future time in other cities";
            ad.URLandroid = "https://play.google.com/store/apps/details?id=clock.obvotec.in";
            ad.URLiOS = "https://itunes.apple.com/us/app/world-clock-cs/id1300210844";

            lst.Add(ad);

            ad = new AppData();
            ad.image = "mileage.png";
            ad.AppName = "Mileage and Expense log";
            ad.AppDesc = "Manage your vehicle expenses and check mileage history.";
            ad.URLandroid = "https://play.google.com/store/apps/details?id=com.mirorio.FuleApp";
            ad.URLiOS = "https://itunes.apple.com/us/app/vehicle-mileage-expense/id1323777740";
            lst.Add(ad);

        }
    }

    /// <summary>
    /// Holds one row's data: an image file name, a display name, a description and one store link
    /// per platform.
    /// </summary>
    public class AppData 
    {
        public string image { get; set; }
        public string AppName { get; set; }
        public string AppDesc { get; set; }
        public string URLandroid { get; set; }
        public string URLiOS { get; set; }
    }
}
