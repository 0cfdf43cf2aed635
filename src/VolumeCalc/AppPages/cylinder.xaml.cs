/*
 * Computes a cylinder's volume and total surface area from the radius and height text fields when
 * the button is clicked, checking each input in turn and showing the first problem in the overlay
 * message instead of a result.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cylinder : ContentPage
    {
        public cylinder()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If either field's Text is null, Trim throws and the outer catch shows the
                // generic error.
                string _txtRadius = txtRadius.Text.Trim();
                string _txtHeight = txtHeight.Text.Trim();

                if (string.IsNullOrEmpty(_txtRadius))
                {
                    overlayMessage.ShowMessage("Enter radius(r).", false, true);
                    return;
                }

                if (string.IsNullOrEmpty(_txtHeight))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }


                double radius, height;

                try
                {
                    // Parsing follows the current culture, and any parse failure is caught here so
                    // the message names the bad field.
                    radius = double.Parse(_txtRadius);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(r).", false, true);
                    return;
                }

                try
                {
                    height = double.Parse(_txtHeight);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height(h).", false, true);
                    return;
                }

                double result = Math.PI * radius * radius * height;
                // Two end caps (2πr²) plus the side (2πrh); for r = 1, h = 2 this gives 6π ≈
                // 18.85.
                double area = (2 * Math.PI * Math.Pow(radius, 2)) + (2 * Math.PI * height * radius);
                // The format keeps at most three decimals and drops trailing zeros, so a volume of
                // 2π shows as 6.283.
                lblResult.Text = result.ToString("0.###");
                lblArea.Text = area.ToString("0.###");

            }
            catch 
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
