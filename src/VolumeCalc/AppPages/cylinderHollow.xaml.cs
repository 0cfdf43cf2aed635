/*
 * Computes the volume and surface areas of a hollow cylinder from outer radius, inner radius and
 * height entered as text, and writes each result to its own label. The click handler checks inputs
 * in a fixed order (all blank checks, then parsing, then the radius comparison). Each failure
 * shows an overlay message and returns before any label is changed.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cylinderHollow : ContentPage
    {
        public cylinderHollow()
        {
            InitializeComponent();
        }

        void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If a field's Text is null, Trim throws and the outer catch shows the generic
                // error.
                string sRadius = txtRadius.Text.Trim();
                string sHeight = txtHeight.Text.Trim();
                string sInnerRadius = txtInnerRadius.Text.Trim();

                if (string.IsNullOrEmpty(sRadius))
                {
                    overlayMessage.ShowMessage("Enter outer radius(R).", false, true);
                    return;
                }
                else if (string.IsNullOrEmpty(sInnerRadius))
                {
                    overlayMessage.ShowMessage("Enter inner radius(r).", false, true);
                    return;
                }
                else if (string.IsNullOrEmpty(sHeight))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }

                double radius, height, radiusInner;
                try
                {
                    // double.Parse uses the current culture, so the decimal separator the user
                    // types must match it.
                    radius = double.Parse(sRadius);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid outer radius(R).", false, true);
                    return;
                }
                try
                {
                    radiusInner = double.Parse(sInnerRadius);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid inner radius(r).", false, true);
                    return;
                }

                try
                {
                    height = double.Parse(sHeight);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height(h).", false, true);
                    return;
                }

                // Equal radii pass this check and give zero volume and zero base area.
                if (radius < radiusInner)
                {
                    overlayMessage.ShowMessage("Outer radius must be greater than inner radius.", false, true);
                    return;
                }

                // Example: R=3, r=2, h=5 gives π·5·(9−4) = 25π ≈ 78.54.
                double resultVolume = Math.PI * height * ((radius * radius) - (radiusInner * radiusInner));
                double areaInner = 2 * Math.PI * height * radiusInner;
                double areaOuter = 2 * Math.PI * height * radius;
                // This is the area of one ring-shaped end, which is counted twice in the total.
                double areaBase = Math.PI * ((radius * radius) - (radiusInner * radiusInner));
                

                // The "0.###" format rounds to at most three decimals and drops trailing zeros, so
                // 78.5398 is shown as "78.54".
                lblResult.Text = resultVolume.ToString("0.###");
                lblAreaOuter.Text = areaOuter.ToString("0.###");
                lblAreaInner.Text = areaInner.ToString("0.###");
                lblAreabase.Text = areaBase.ToString("0.###");
                // With the example inputs, 20π + 30π + 2·5π = 60π ≈ 188.496.
                lblAreaTotal.Text = (areaInner + areaOuter + 2 * areaBase).ToString("0.###");

            }
            catch (Exception)
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
