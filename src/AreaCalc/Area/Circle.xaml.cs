/*
 * Computes a circle's area, diameter and circumference from the radius typed into txtA when the
 * calculate button is clicked, writing each to its label rounded to at most three decimals; empty
 * or unparseable input shows an overlay message instead.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Circle : ContentPage
    {
        public Circle()
        {
            InitializeComponent();
        }

        void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If txtA.Text is null, Trim throws and the outer catch shows the generic error.
                var r = txtA.Text.Trim();
                if (String.IsNullOrEmpty(r))
                {
                    overlayMessage.ShowMessage("Enter radius (r).", false, true);
                    return;
                }

                double radius;
                try
                {
                    // Parses with the current culture's number format.
                    radius = double.Parse(r);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius(r).", false, true);
                    return;
                }

                var value = Math.PI * radius * radius;
                // With radius 1, "0.###" gives area 3.142, diameter 2 and perimeter 6.283.
                lblArea.Text = value.ToString("0.###");
                lbldia.Text = ((2 * radius)).ToString("0.###");
                lblPeri.Text = (2 * Math.PI * radius).ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
