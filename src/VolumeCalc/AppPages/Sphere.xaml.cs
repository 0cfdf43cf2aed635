/*
 * Computes a sphere's volume and surface area from the typed radius and shows both in labels;
 * empty, unparseable or failing input shows an overlay message instead.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Sphere : ContentPage
    {
        public Sphere()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string strRadius = txtRadius.Text.Trim();
                if (String.IsNullOrEmpty(strRadius))
                {
                    overlayMessage.ShowMessage("Enter radius(r).", false, true);
                    return;
                }
                double R;

                try
                {
                    // Parsing uses the current culture, and any failure, including overflow, is
                    // reported as an invalid radius.
                    R = double.Parse(strRadius);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(r).", false, true);
                    return;
                }

                // For R = 2, volume 33.510... displays as 33.51 and area 50.265... as 50.265,
                // since "0.###" keeps at most three decimals.
                double volume = (4 * Math.PI * R * R * R) / 3;
                double area = 4 * Math.PI * R * R;

                lblResult.Text = volume.ToString("0.###");
                lblArea.Text = area.ToString("0.###");

            }
            catch (Exception ex)
            {
                // A null radius text makes Trim throw, which lands here.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }


    }
}
