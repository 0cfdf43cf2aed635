using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cylinderH : ContentPage
    {
        public cylinderH()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads radius, length and liquid height, checks them in that order and stops at the first
        /// problem with an overlay message, then shows the liquid volume in lblResult.
        /// </summary>
        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Trim throws if an entry's Text is null, and the outer catch then shows the
                // general error.
                string strRadius = txtRadius.Text.Trim();
                string strLength = txtLength.Text.Trim();
                string strDepth = txtDepth.Text.Trim();

                if (string.IsNullOrEmpty(strRadius))
                {
                    overlayMessage.ShowMessage("Enter radius(r).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(strLength))
                {
                    overlayMessage.ShowMessage("Enter length(l).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(strDepth))
                {
                    overlayMessage.ShowMessage("Enter liquid height(h).", false, true);
                    return;
                }
                double dblRadius;
                // double.Parse uses the current culture's number format, and each field gets its
                // own message on failure.
                try { dblRadius = double.Parse(strRadius); }
                catch { overlayMessage.ShowMessage("Enter valid radius.", false, true); return; }

                double dblLength;
                try { dblLength = double.Parse(strLength); }
                catch { overlayMessage.ShowMessage("Enter valid length(l).", false, true); return; }

                double dblDepth;
                try { dblDepth = double.Parse(strDepth); }
                catch { overlayMessage.ShowMessage("Enter valid liquid height(h).", false, true); return; }
                // A depth equal to the radius passes and gives exactly half the cylinder filled.
                if (dblRadius < dblDepth)
                {
                    overlayMessage.ShowMessage("Radius must be greater than liquid height.", false, true); return;
                }
                // theta is half the angle that the liquid surface spans at the axis, and root is
                // half the width of that surface.
                double theta = Math.Acos((dblRadius - dblDepth) / dblRadius);
                double root = Math.Sqrt(2 * dblRadius * dblDepth - dblDepth * dblDepth);
                
                // Segment area r²θ − (r−h)·root times length: r=2, h=1, l=3 gives θ≈1.0472,
                // root≈1.732 and a result of about 7.37.
                double area = dblLength * (dblRadius * dblRadius * theta - (dblRadius - dblDepth) * root);
                // Shows up to three decimals and drops trailing zeros.
                lblResult.Text = area.ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
