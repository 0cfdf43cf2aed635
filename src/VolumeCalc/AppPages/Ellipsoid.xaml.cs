/*
 * Computes an ellipsoid's volume and approximate surface area from three axis lengths typed into
 * text fields. The click handler checks each field for emptiness in order A, B, C, then parses
 * them, and the first failing field stops the run with an overlay message naming it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Ellipsoid : ContentPage
    {
        public Ellipsoid()
        {
            InitializeComponent();
        }
        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string Aside = txtRadius.Text.Trim();
                string Bside = txtLength.Text.Trim();
                string Cside = txtDepth.Text.Trim();

                // Blank fields are all checked before any parsing, so a blank field gets the
                // "Enter" message rather than "Enter valid".
                if (string.IsNullOrEmpty(Aside))
                {
                    overlayMessage.ShowMessage("Enter side(A).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(Bside))
                {
                    overlayMessage.ShowMessage("Enter side(B).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(Cside))
                {
                    overlayMessage.ShowMessage("Enter side(C).", false, true);
                    return;
                }

                double _a;
                try
                {
                    // A parse failure is caught here so the message can name the side.
                    _a = Double.Parse(Aside);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid  side(A).", false, true);
                    return;
                }

                double _b;
                try
                {
                    _b = Double.Parse(Bside);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(B).", false, true);
                    return;
                }

                double _c;
                try
                {
                    _c = Double.Parse(Cside);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(C).", false, true);
                    return;
                }

                // For a=b=c=1 this gives 4π/3, about 4.189.
                double Volume = 4 * Math.PI * _a * _b * _c / 3;
                // Averages the pairwise products raised to 1.6; the next step takes the 1/1.6 root
                // and scales by 4π, so a=b=c=1 yields 4π, about 12.566.
                double Areaapproximate = (Math.Pow(_a * _b, 1.6) + Math.Pow(_a * _c, 1.6) + Math.Pow(_c * _b, 1.6)) / 3;
                Areaapproximate = 4 * Math.PI * Math.Pow(Areaapproximate, 1.0 / 1.6);
                // Format "0.###" keeps at most three decimals, so 4.18879 shows as 4.189.
                lblResult.Text = Volume.ToString("0.###");
                lblArea.Text = Areaapproximate.ToString("0.###");

            }
            catch
            {
                // Any exception not handled above ends here with a generic message.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }

    }
}
