/*
 * A latitude/longitude entry panel: OK checks both text boxes and raises position with the entered
 * text only when both parse and are in range, while Cancel hides the panel and clears its fields
 * and message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace AreaCalc.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LatLngPoint : ContentView
    {
        public LatLngPoint()
        {
           
            InitializeComponent();
        }

        private void btnCancel_Clicked(object sender, EventArgs e)
        {
            this.IsVisible = false;
            txtLat.Text = "";
            txtLng.Text = "";
            lblMessage.Text = "";
        }

        private void btnOK_Clicked(object sender, EventArgs e)
        {
            string strLat = txtLat.Text.Trim();
            string strLng = txtLng.Text.Trim();
            double lat, lng;
            
            // Checks run in order, and the first failure writes lblMessage and returns, so the
            // event is not raised.
            if (string.IsNullOrEmpty(strLat)) { lblMessage.Text = "Enter Latitude"; return; }
            if (string.IsNullOrEmpty(strLng)) { lblMessage.Text = "Enter Longitude"; return; }
            // double.Parse follows the current culture, so the accepted decimal separator depends
            // on device settings.
            try{lat = double.Parse(strLat); }
            catch { lblMessage.Text = "Invalid Latitude";return; }
           
            try {lng = double.Parse(strLng); }
            catch { lblMessage.Text = "Invalid Longitude";return; }
            // Bounds are inclusive: 90 passes, 90.5 fails.
            if (lat < -90 ||  lat > 90) { lblMessage.Text = "Latitude must be between -90 to 90";return; }
            if (lng < -180 || lng > 180) { lblMessage.Text = "Longitude must be between -180 to 180"; return; }
           
            // The arguments carry the untrimmed text, not the parsed doubles.
            CustomEventArg myarg = new CustomEventArg { Lat = txtLat.Text, Lng = txtLng.Text };
           
            position?.Invoke(sender, myarg);

        }

        public event EventHandler<CustomEventArg> position;
    }
}
