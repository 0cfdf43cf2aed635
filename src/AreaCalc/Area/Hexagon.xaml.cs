/*
 * Computes a regular hexagon's area from one entered side length and shows it on the page. The
 * click handler trims and parses the text, and reports empty or unparseable input through the
 * overlay message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Hexagon : ContentPage
    {
        public Hexagon()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A null Text makes Trim throw, which the outer catch turns into the generic error
                // message.
                var sa = txtA.Text.Trim();

                if (string.IsNullOrEmpty(sa))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }

                double da;
                try
                {
                    da = double.Parse(sa);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }

                // Applies 3√3·a²/2; for a = 2 this gives about 10.3923.
                var area = (3 * Math.Sqrt(3) * da * da) / 2;
                // The "0.###" format keeps at most three decimals and drops trailing zeros, so
                // 10.3923 shows as 10.392.
                lblArea.Text = area.ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
