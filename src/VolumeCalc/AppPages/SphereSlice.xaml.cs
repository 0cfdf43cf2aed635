/*
 * Computes the volume of a spherical wedge from a radius and an angle, with a switch choosing
 * degrees or radians. The button handler checks and parses both fields, showing a message and
 * stopping at the first problem, then writes the volume to the result label. The switch handler
 * keeps the angle-range hint in step with the switch.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SphereSlice : ContentPage
    {
        public SphereSlice()
        {
            InitializeComponent();
            // Called with null arguments so the range hint matches the switch's starting state;
            // the handler reads only the switch.
            btnDegree_Toggled(null, null);
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string strRadius = txtLength.Text.Trim();
                string strAngle = txtHeight.Text.Trim();

                if (String.IsNullOrEmpty(strRadius))
                {
                    overlayMessage.ShowMessage("Enter radius(R).", false, true);
                    return;
                }

                if (String.IsNullOrEmpty(strAngle))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }

                double dblRadius = 0;
                try
                {
                    dblRadius = Double.Parse(strRadius);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(R).", false, true);
                    return;
                }

                double dblAngle = 0;
                try
                {
                    dblAngle = Double.Parse(strAngle);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid Height(h).", false, true);
                    return;
                }

                double dblAnswer = 0;
                if (btnDegree.IsToggled)
                {
                    // This is (2/3)·R³·θ with θ converted from degrees: θ·π/180·2/3 reduces to
                    // π·θ/270. For R=3 and θ=90 this gives π·27·90/270 = 9π ≈ 28.27.
                    dblAnswer = Math.PI * Math.Pow(dblRadius, 3) * dblAngle / 270.0;
                }
                else
                {
                    // Radian form: R=3 and θ=π/2 give 2/3·27·1.5708 ≈ 28.27, the same as the
                    // degree case.
                    dblAnswer = Math.Pow(dblRadius, 3) * dblAngle * 2.0 / 3.0;
                }
                lblResult.Text = dblAnswer.ToString();
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }

        private void btnDegree_Toggled(object sender, ToggledEventArgs e)
        {
            if (btnDegree.IsToggled)
                lblMessage.Text = "0 <  θ < 360 ";
            else
                lblMessage.Text = "0 < θ < 6.283";
        }
    }
}
