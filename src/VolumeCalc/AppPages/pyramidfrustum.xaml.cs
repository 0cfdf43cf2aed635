/*
 * Reads three entries when the button is clicked, checks that each is filled in and numeric, and
 * then shows the frustum volume from the two base areas and the height, plus a slant length. The
 * first problem found is reported through the overlay message, and the method stops there.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pyramidfrustum : ContentPage
    {
        public pyramidfrustum()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If an entry's Text is null, Trim throws; the outer catch handles it and shows
                // the generic error rather than a field-specific one.
                string Base = txtBase.Text.Trim();
                string upperbase = txtwidth.Text.Trim();
                string height = txtHeight.Text.Trim();
                // The checks run in order B1, B2, h, so only the first missing value is reported.
                if (string.IsNullOrEmpty(Base))
                {
                    overlayMessage.ShowMessage("Enter Base(B1).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(upperbase))
                {
                    overlayMessage.ShowMessage("Enter upper base(B2).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(height))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }
                double B1;
                try
                {
                    // Parsing follows the device's current culture, so the decimal separator
                    // depends on the locale.
                    B1 = double.Parse(Base);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid  Base(B1).", false, true);
                    return;
                }
                double B2;
                try
                {
                    B2 = double.Parse(upperbase);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter upper base(B2).", false, true);
                    return;
                }
                double h;
                try
                {
                    h = double.Parse(height);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height (h).", false, true);
                    return;
                }
                // Volume = h(B1 + B2 + √(B1·B2))/3; for B1=16, B2=4, h=3 that is 3·(16+4+8)/3 =
                // 28.
                var result = h* (B1 + B2 + Math.Sqrt(B1 * B2)) / 3;
                // Side length: the slant height over the square bases' half-difference of sides,
                // √(h² + ((√B1 - √B2)/2)²); for B1=16, B2=4, h=3 that is √10 ≈ 3.162.
                var area = Math.Sqrt(h*h + Math.Pow(Math.Sqrt(B1) / 2 - Math.Sqrt(B2) / 2, 2));
                // The "0.###" format rounds to at most three decimals and drops trailing zeros, so
                // 28 shows as "28".
                lblResult.Text = result.ToString("0.###");
                lblArea.Text = area.ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
