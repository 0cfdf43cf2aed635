/*
 * Computes a rectangle's area, diagonal and perimeter from two side lengths typed into text
 * entries, then writes the results to three labels. The click handler validates both entries
 * before any arithmetic and stops at the first problem, showing it in an overlay message. Labels
 * are only updated once both sides parse.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rectangle : ContentPage
    {
        public Rectangle()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If an entry's Text is null, Trim throws, and the outer catch shows the generic
                // error instead of the empty-side message.
                string strsideA = txtA.Text.Trim();
                string strsideB = txtB.Text.Trim();

                if (String.IsNullOrEmpty(strsideA))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }

                if (String.IsNullOrEmpty(strsideB))
                {
                    overlayMessage.ShowMessage("Enter sied (b).", false, true);
                    return;
                }

                double sideA;
                try
                {
                    // Any text double.Parse rejects for the current culture lands in the catch
                    // below.
                    sideA = double.Parse(strsideA);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }

                double sideB;
                try
                {
                    sideB = double.Parse(strsideB);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(b).", false, true);
                    return;
                }

                double area = sideA * sideB;
                // By Pythagoras, sides 3 and 4 give sqrt(9 + 16) = 5.
                double dia = Math.Sqrt((sideA * sideA + sideB * sideB));
                double peri = 2.0 * (sideA + sideB);

                // The format keeps at most three decimals and drops trailing zeros: 5.0 shows "5"
                // and 1.23456 shows "1.235".
                lblArea.Text = area.ToString("0.###");
                lbldia.Text = dia.ToString("0.###");
                lblPeri.Text = peri.ToString("0.###");

            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }



        }


    }
}
