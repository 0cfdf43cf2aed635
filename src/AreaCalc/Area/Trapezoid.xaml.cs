/*
 * Calculates a trapezoid's area from three text entries on a Xamarin.Forms page. The click handler
 * trims each entry, stops at the first empty or unparsable one with an overlay message, then
 * writes h*(a+b)/2 to the result label.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Trapezoid : ContentPage
    {
		public Trapezoid()
        {
            InitializeComponent();
        }
		private void btnCalc_Clicked(object sender, EventArgs e)
        {
            // The outer catch turns any other exception into a generic error message, for example
            // a null Text.
            try
            {
                string a1 = txtA.Text.Trim();
                string b1 = txtB.Text.Trim();
                // Height is read from the entry named txtC.
                string h1 = txtC.Text.Trim();

                if (string.IsNullOrEmpty(a1))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(b1))
                {
                    overlayMessage.ShowMessage("Enter sied (b).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(h1))
                {
                    overlayMessage.ShowMessage("Enter height (h).", false, true);
                    return;
                }
                double a = 0.0;
                try
                {
                    // double.Parse uses the current culture, so the decimal separator follows
                    // device settings.
                    a = double.Parse(a1);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }
                double b = 0.0;
                try
                {
                    b = double.Parse(b1);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(b).", false, true);
                    return;
                }
                double h = 0.0;
                try
                {
                    h = double.Parse(h1);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height(h).", false, true);
                    return;
                }
                // Example: a=1, b=2, h=1 gives 1*3/2=1.5, shown as "1.5".
                double rs = h * (b + a) / 2;
                // The "0.###" format rounds to at most three decimals and drops trailing zeros, so
                // 16.0 shows as "16".
                lblArea.Text = rs.ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
