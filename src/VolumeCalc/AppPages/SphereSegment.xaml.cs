/*
 * Reads two base radii and a height from text fields on the page, checks that each is present and
 * numeric, and shows the volume of the spherical segment they describe. Each failed check posts a
 * message through overlayMessage and returns before any result is written.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SphereSegment : ContentPage
    {
        public SphereSegment()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {

                // The second radius is read from txtLength; a null Text makes Trim throw, and the
                // outer catch reports that as the generic error.
                string r1 = txtRadius.Text.Trim();
                string r2 = txtLength.Text.Trim();
                string h = txtHeight.Text.Trim();

                if (string.IsNullOrEmpty(r1))
                {
                    overlayMessage.ShowMessage("Enter radius(r1).", false, true);
                    return;
                }

                if (string.IsNullOrEmpty(r2))
                {
                    overlayMessage.ShowMessage("Enter radius(r2).", false, true);
                    return;
                }

                if (string.IsNullOrEmpty(h))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }

                // check validity
                double r1_;
                // Each value is parsed separately so the message names the field that failed;
                // Double.Parse follows the current culture's number format.
                try
                {
                    r1_ = Double.Parse(r1);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid  radius(r1).", false, true);
                    return;
                }

                double r2_;
                try
                {
                    r2_ = Double.Parse(r2);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(r2).", false, true);
                    return;
                }
                double h_;
                try
                {
                    h_ = Double.Parse(h);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid Height(h).", false, true);
                    return;
                }

                // Segment volume πh(3r1² + 3r2² + h²)/6; for r1=1, r2=2, h=1 this is π·16/6 ≈
                // 8.378.
                double vol = (Math.PI * h_ * ((3 * r1_ * r1_) + (3 * r2_ * r2_) + (h_ * h_))) / 6;
                // The "0.###" format keeps at most three decimals and drops trailing zeros.
                lblResult.Text = vol.ToString("0.###");
              
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
