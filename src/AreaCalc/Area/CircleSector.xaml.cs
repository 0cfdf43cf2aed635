/*
 * Computes a circle sector's area from a radius and a central angle, with a switch choosing
 * degrees or radians. The constructor runs the toggle handler once so the angle-range hint matches
 * the switch's starting state. The calculate handler checks both fields, parses them, applies the
 * formula for the current unit and shows the result or an overlay message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CircleSector : ContentPage
    {
        public CircleSector()
        {
            InitializeComponent();

            // Null arguments are acceptable because the handler reads only the switch state.
            btnDegree_Toggled(null, null);
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                //validation
                string strRadius = txtA.Text.Trim();
                string Angle = txtB.Text.Trim();
                if (string.IsNullOrEmpty(strRadius))
                {
                    overlayMessage.ShowMessage("Enter radius (R).", false, true);

                    return;
                }
                if (string.IsNullOrEmpty(Angle))
                {
                    overlayMessage.ShowMessage("Enter Angle (θ).", false, true);

                    return;
                }

                double r = 0;
                try
                {
                    r = double.Parse(strRadius);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius (R).", false, true);
                    return;
                }
                double a = 0;
                try
                {
                    a = double.Parse(Angle);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid Angle (θ).", false, true);
                    return;
                }
                double area = 0;

                // Example: R=2 with θ=90 in degrees gives 90·π·4/360 ≈ 3.142, and θ=1.5708 in
                // radians gives 1.5708·4/2 ≈ 3.142.
                if (btnDegree.IsToggled)
                {
                    area = (a * Math.PI * r * r) / 360f;
                }
                else
                {
                    area = (a * r * r) / 2f;
                }
                // The "0.###" format rounds to at most three decimals and drops trailing zeros.
                lblArea.Text = area.ToString("0.###");
            }
            catch
            {
                // Catches anything not handled above, such as a Trim call on an entry whose Text
                // is null.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }

        }

        private void btnDegree_Toggled(object sender, ToggledEventArgs e)
        {
            if (btnDegree.IsToggled)
            {
                lblMessage.Text = "0 <  θ < 360 ";
            }
            else
            {
                lblMessage.Text = "0 < θ < 6.283";
            }
        }
    }
}
