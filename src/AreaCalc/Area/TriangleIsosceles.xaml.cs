/*
 * Computes the area, perimeter, altitudes, medians and angles of an isosceles triangle from two
 * text entries: the equal side a and the base b. Inputs are checked in order (empty, then
 * parseable); any failure shows an overlay message and stops, and results go into labels.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TriangleIsosceles : ContentPage
    {
        public TriangleIsosceles()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If an entry's Text is null, Trim throws and the outer catch shows the generic
                // error.
                string txtb = txtBase.Text.Trim();
                string txth = txtHeight.Text.Trim();

                if (string.IsNullOrEmpty(txtb))
                {
                    overlayMessage.ShowMessage("Enter Side(a).", false, true);
                    return;
                }
                else if (string.IsNullOrEmpty(txth))
                {
                    overlayMessage.ShowMessage("Enter Side(b).", false, true);
                    return;
                }

                double sidea;
                try
                {
                    // double.Parse uses the current culture, so the accepted decimal separator
                    // depends on the device settings.
                    sidea = double.Parse(txtb);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }

                double sideb;
                try
                {
                    sideb = double.Parse(txth);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(b).", false, true);
                    return;
                }

                // sqrt(4a²−b²)/2 is the height to the base, so the area is b times that over 4;
                // a=5, b=6 gives height 8 and area 12.
                double area = (sideb * Math.Sqrt(4 * sidea * sidea - sideb * sideb)) / 4;
                lblArea.Text = area.ToString("0.###");

                lblPrem.Text = (2 * sidea + sideb).ToString("0.###");

                // Altitude onto a leg is 2·area/a; a=5, b=6 gives 4.8.
                lblAlt.Text = (sideb * Math.Sqrt(4 * sidea * sidea - sideb * sideb) / (2 * sidea)).ToString("0.###");

                lblAlt2.Text = (Math.Sqrt(4 * sidea * sidea - sideb * sideb) / 2).ToString("0.###");

                // Median to a leg; a=5, b=6 gives sqrt(97)/2, about 4.92.
                lblmedian.Text = (Math.Sqrt(sidea * sidea + 2 * sideb * sideb) / 2).ToString("0.###");

                // The median to the base coincides with the base altitude, so it repeats that
                // value.
                lblmedian2.Text = (Math.Sqrt(4 * sidea * sidea - sideb * sideb) / 2).ToString("0.###");

                // Angle B is the apex angle, 180 less the two base angles acos(b/2/a). With a=5,
                // b=6 each base angle is acos(0.6), about 53.13 degrees, which leaves about 73.74.
                double angleb = 180 - 2 * Math.Acos(sideb / 2 / sidea) * 180.0 / Math.PI;
                lblAngleA.Text = ((180 - angleb) / 2).ToString("0.##");
                lblAngleC.Text = ((180 - angleb) / 2).ToString("0.##");
                lblAngleB.Text = (angleb).ToString("0.##");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
