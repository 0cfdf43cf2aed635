/*
 * Computes a spherical cap's volume and total surface area from the entered sphere radius and cap
 * height, checking both fields first and reporting any problem through the overlay message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SphereCap : ContentPage
    {
        public SphereCap()
        {
            InitializeComponent();
        }
        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // V={\frac {1}{3}}\pi h^{2}(3r-h), \quad A=2\pi rh+\pi a^{2}     // a={\sqrt {r^{2}-\left|r-h\right|^{2}}
                string strR = txtRadius.Text.Trim();
                string strh = txtHeight.Text.Trim();

                if (string.IsNullOrEmpty(strR))
                {
                    overlayMessage.ShowMessage("Enter radius(R).", false, true);
                    return;
                }

                if (string.IsNullOrEmpty(strh))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }

                double radius;
                try
                {
                    // Parsing follows the current culture, and any format or overflow failure
                    // shows the message for that field.
                    radius = double.Parse(strR);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(R).", false, true);
                    return;
                }

                double r;
                try
                {
                    // Despite its name, r holds the cap height h from here on.
                    r = double.Parse(strh);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height(h).", false, true);
                    return;
                }

                // a is the cap's base radius, from a² = R² − (R − h)², and it is NaN when h is
                // negative or above 2R.
                double a = Math.Sqrt((radius * radius) - Math.Abs(radius - r) * Math.Abs(radius - r));
                double vol = (Math.PI * r * r * (3 * radius - r) / 3);
                // Example: R=2 and h=1 give a²=3, a volume of 5π/3 ≈ 5.236 and an area of 4π + 3π
                // ≈ 21.991.
                double area = (2 * Math.PI * radius * r) + (Math.PI * a * a);
                lblResult.Text = vol.ToString("0.###");
                lblArea.Text = area.ToString("0.###");

            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
