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
            // Sets lblMessage for the initial switch state from XAML. The handler never reads
            // sender or e, so passing nulls is fine, but it must run after InitializeComponent.
            btnDegree_Toggled(null, null);
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string strVolume = txtLength.Text.Trim();
                // txtHeight holds the angle θ, not a height.
                string strHeight = txtHeight.Text.Trim();

                if (String.IsNullOrEmpty(strVolume))
                {
                    overlayMessage.ShowMessage("Enter radius(R).", false, true);
                    return;
                }

                if (String.IsNullOrEmpty(strHeight))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }

                double dblRadias = 0;
                try
                {
                    // Double.Parse uses the current culture, so the decimal separator depends on
                    // the device locale.
                    dblRadias = Double.Parse(strVolume);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(R).", false, true);
                    return;
                }

                double dblHeight = 0;
                try
                {
                    dblHeight = Double.Parse(strHeight);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid Height(h).", false, true);
                    return;
                }

                double dblAnswer = 0;
                if (btnDegree.IsToggled)
                {
                    // θ/360 of a sphere's volume 4/3·πR³ simplifies to πR³θ/270. For example, R=3
                    // and θ=90 give 9π ≈ 28.27.
                    dblAnswer = Math.PI * Math.Pow(dblRadias, 3) * dblHeight / 270.0;
                }
                else
                {
                    // θ/2π of the sphere's volume simplifies to 2R³θ/3. For example, R=3 and θ=π/2
                    // also give ≈ 28.27.
                    dblAnswer = Math.Pow(dblRadias, 3) * dblHeight * 2.0 / 3.0;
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
