/*
 * Computes the volume and total surface area of a truncated cone from three text entries when the
 * calculate button is clicked. Each entry is trimmed and checked for emptiness, then parsed in
 * turn, and the first failure stops with a message naming that field.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConeTruncated : ContentPage
    {
        public ConeTruncated()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string radius = txtRadius.Text.Trim();
                // txtLength supplies the second radius r2, not a length.
                string length = txtLength.Text.Trim();
                string height = txtHeight.Text.Trim();
                if (string.IsNullOrEmpty(radius))
                {
                    overlayMessage.ShowMessage("Enter radius(r1).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(length))
                {
                    overlayMessage.ShowMessage("Enter radius(r2).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(height))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }
                double r1, r2, h;
                // Each field is parsed in its own try so the error message can name the field that
                // failed.
                try
                {
                    r1 = double.Parse(radius);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid  radius(r1).", false, true);
                    return;
                }
                try
                {
                    r2 = double.Parse(length);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(r2).", false, true);
                    return;
                }
                try
                {
                    h = double.Parse(height);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid Height(h).", false, true);
                    return;
                }

                // Frustum volume πh(r1² + r1·r2 + r2²)/3; for r1=2, r2=1, h=3 this is π·3·7/3 ≈
                // 21.991.
                double vol = (Math.PI * h) * (r1 * r1 + r1 * r2 + r2 * r2) / 3;
                // Lateral area π(r1+r2) times the slant height √((r1−r2)²+h²); for 2, 1, 3 the
                // slant is √10 ≈ 3.162, giving ≈ 29.804.
                double area = (Math.PI * (r1 + r2) * Math.Sqrt(Math.Pow((Math.Abs(r1 - r2)), 2) + (h * h)));
                // Adds both end discs, π(4+1) ≈ 15.708, for a total of ≈ 45.512.
                double fa = area + (Math.PI * (r1 * r1 + r2 * r2));
                // "0.###" keeps at most three decimals and drops trailing zeros.
                lblResult.Text = vol.ToString("0.###");
                lblArea.Text = fa.ToString("0.###");
            }
            catch
            {
                // Catches anything else, including Trim on a null Text.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
