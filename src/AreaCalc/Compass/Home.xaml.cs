/*
 * A page that works either as a compass or as a bubble level, chosen by the number passed to its
 * constructor, and also shows raw accelerometer, magnetometer and location readings. The
 * constructor shows the grid for the chosen mode, attaches handlers to the static sensor events,
 * starts the sensors and asks once for the device location. Accelerometer readings fill their
 * labels and, in level mode, move the bubble images, while compass readings turn the dial image.
 * OnDisappearing detaches the handlers, stops the sensors and sets a flag that OnAppearing reads
 * to attach and start them again, so the first appearance does not subscribe a second time.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Compass
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home : ContentPage
    {
        /// <summary>
        /// Mode selector: 1 means compass, and any other value means bubble level. It is read by
        /// the constructor, by the accelerometer handler and by both lifecycle overrides.
        /// </summary>
        int ID = 0;
        SensorSpeed speed = SensorSpeed.UI;
        /// <summary>
        /// Stays false until the first OnDisappearing. The constructor has already subscribed the
        /// handlers, so while this is false OnAppearing must not subscribe them again, or each
        /// reading would be handled twice.
        /// </summary>
        bool sensorsStopped;
        public Home(int id)
        {
            InitializeComponent();
            ID = id;
            // Only compass mode starts the compass sensor. The accelerometer and magnetometer
            // below run in both modes.
            if (id == 1)
            {
                grdBubble.IsVisible = false;
                grdcompass.IsVisible = true;
                try
                {
                    Xamarin.Essentials.Compass.ReadingChanged += Compass_ReadingChanged;
                    Xamarin.Essentials.Compass.Start(speed);
                }
                catch (FeatureNotSupportedException)
                {
                    // The alert is not awaited, so the constructor goes on to start the other
                    // sensors while it shows.
                    DisplayAlert("Info", "Compass feature not supported on your device.", "Ok");
                }
                catch (Exception)
                {
                    DisplayAlert("Info", "Unable to start compass.", "Ok");
                }
            }
            else
            {
                grdBubble.IsVisible = true;
                grdcompass.IsVisible = false;
            }
            // Each sensor has its own try block, so a failure to start one still lets the others
            // start.
            try
            {
                Accelerometer.ReadingChanged += Accelerometer_ReadingChanged;
                Accelerometer.Start(speed);
            }
            catch (FeatureNotSupportedException)
            {
                DisplayAlert("Info", "Accelerometer feature not supported on your device.", "Ok");
            }
            catch (Exception)
            {
                DisplayAlert("Info", "Unable to start Accelerometer service.", "Ok");
            }
            try
            {
                Magnetometer.ReadingChanged += Magnetometer_ReadingChanged;
                Magnetometer.Start(speed);
            }
            catch (FeatureNotSupportedException)
            {
                DisplayAlert("Info", "Magnetometer feature not supported on your device.", "Ok");
            }
            catch (Exception)
            {
                DisplayAlert("Info", "Unable to start Magnetometer service.", "Ok");
            }
            // Not awaited: the location labels fill in whenever the lookup finishes, after the
            // constructor has returned.
            GetLastLocation();
            if (Device.RuntimePlatform == "iOS")
            {
                lblMess.IsVisible = false;
            }
        }

        private void Magnetometer_ReadingChanged(object sender, MagnetometerChangedEventArgs e)
        {
            var data = e.Reading;
            lblMagneticFieldX.Text = data.MagneticField.X.ToString();
            lblMagneticFieldY.Text = data.MagneticField.Y.ToString();
            lblMagneticFieldZ.Text = data.MagneticField.Z.ToString();
        }

        private void Accelerometer_ReadingChanged(object sender, AccelerometerChangedEventArgs e)
        {
            var data = e.Reading;
            lblOrientationX.Text = data.Acceleration.X.ToString();
            lblOrientationY.Text = data.Acceleration.Y.ToString();
            lblOrientationZ.Text = data.Acceleration.Z.ToString();
            // The bubble moves only in level mode. In compass mode its grid is hidden, so there is
            // nothing to update.
            if (ID != 1)
            {
                showBubble(data);
            }
        }

        private async void Compass_ReadingChanged(object sender, CompassChangedEventArgs e)
        {
            try
            {
                // Process Compass Data
                var data = e.Reading;
               // Math.Round on a double rounds halves to even, so a heading of 12.5 shows as 12
               // and 13.5 as 14.
               double s = Math.Round((data.HeadingMagneticNorth));
                lblx.Text = s.ToString()+" Degree";
                // The rotation is negated so the dial turns against the heading. It is awaited
                // over 500 ms, so a failed animation reaches the catch below.
                await imgBack.RotateTo(-s, 500);
            }
            catch (Exception ex)
            {
                lblx.Text = ex.Message;
            }
           
        }

        private void showBubble(AccelerometerData arg)
        {
            try
            {
                // Both axes use half the layout's height as the centre and the scale. For example,
                // with a height of 400, a 40-wide bubble and acceleration X of 0.5, x is 200 and
                // x1 is 200 + 100 − 20 = 280.
                double x = absLayout.Height / 2;
                double x1 = x + arg.Acceleration.X * x - imgBubble.Width / 2;
               
                // The Y term is subtracted, so a positive Y moves the bubble up. With Y of 0.25
                // and the same sizes as above, y is 200 − 50 − 20 = 130.
                double y = x - arg.Acceleration.Y * x - imgBubble.Height / 2;
                

                // These clamps keep the bubble's top-left corner inside the layout, between 0 and
                // the layout size minus the bubble size.
                if (x1 < 0){
                    x1 = 0;


                }
                if (x1 >= (absLayout.Width - imgBubble.Width))
                {
                    x1 = (absLayout.Width - imgBubble.Width);
                }

                if (y < 0)
                {
                    y = 0;


                }
                if (y >= (absLayout.Height - imgBubble.Width))
                {
                    y = (absLayout.Height - imgBubble.Width);
                }

                AbsoluteLayout.SetLayoutBounds(imgBubble, new Xamarin.Forms.Rectangle(x1, y, imgBubble.Height, imgBubble.Width));

                // horizondal bor
                AbsoluteLayout.SetLayoutBounds(imgBubbleH, new Xamarin.Forms.Rectangle(x1,0, imgBubbleH.Width, imgBubbleH.Height));

                //verical bor
                AbsoluteLayout.SetLayoutBounds(imgBubbleV, new Xamarin.Forms.Rectangle(-2, y, imgBubbleV.Width, imgBubbleV.Height));
            }
            catch { }
        }

        /// <summary>
        /// Asks for one medium-accuracy fix. If the result is null, or any of the caught exceptions
        /// is thrown, the latitude and longitude labels keep their current text.
        /// </summary>
        async void GetLastLocation()
        {
            try
            {


                var request = new GeolocationRequest(GeolocationAccuracy.Medium);
                var location = await Geolocation.GetLocationAsync(request);

                if (location != null)
                {
                    lblLat.Text = location.Latitude.ToString();
                    lblLng.Text = location.Longitude.ToString();
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                // Handle not supported on device exception
            }
            catch (FeatureNotEnabledException fneEx)
            {
                // Handle not enabled on device exception
            }
            catch (PermissionException pEx)
            {
                // Handle permission exception
            }
            catch (Exception ex)
            {
                // Unable to get location
            }
        }

        protected override void OnAppearing()
        {
            base.Title = "Compass & leveler";
            // The sensors released when the page disappeared start again when it comes back.
            if (sensorsStopped)
            {
                sensorsStopped = false;
                try
                {
                    // This mirrors the constructor, which subscribed to the compass only in mode
                    // 1.
                    if (ID == 1)
                    {
                        Xamarin.Essentials.Compass.ReadingChanged += Compass_ReadingChanged;
                        Xamarin.Essentials.Compass.Start(speed);
                    }
                }
                catch { }
                try
                {
                    Accelerometer.ReadingChanged += Accelerometer_ReadingChanged;
                    Accelerometer.Start(speed);
                }
                catch { }
                try
                {
                    Magnetometer.ReadingChanged += Magnetometer_ReadingChanged;
                    Magnetometer.Start(speed);
                }
                catch { }
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Each Stop is in its own try, so a failure in one still lets the rest stop. The
            // handlers are released too: the sensors' events are static and would keep this page.
            sensorsStopped = true;
            try
            {
                Accelerometer.ReadingChanged -= Accelerometer_ReadingChanged;
                Accelerometer.Stop();
            }
            catch { }
            try
            {
                Magnetometer.ReadingChanged -= Magnetometer_ReadingChanged;
                Magnetometer.Stop();
            }
            catch { }
            try
            {
                // The compass is detached and stopped only in mode 1, since only that mode started
                // it.
                if (ID == 1)
                {
                    Xamarin.Essentials.Compass.ReadingChanged -= Compass_ReadingChanged;
                    Xamarin.Essentials.Compass.Stop();
                }
            }
            catch { }
        }
    }
}
