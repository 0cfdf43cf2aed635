/*
 * Computes a torus volume when the calculate button is clicked, reading the major radius R from
 * txtBase and the minor radius r from txtHeight. Missing or unparsable input shows a prompt
 * through overlayMessage, and a valid result is written to lblResult.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class torus : ContentPage
    {
        public torus()
        {
            InitializeComponent();
        }
        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If an entry's Text is null, Trim throws and the outer catch shows the generic
                // error.
                string sb = txtBase.Text.Trim();
                string sh = txtHeight.Text.Trim();
                //check empty fields
                if (string.IsNullOrEmpty(sb))
                {
                    overlayMessage.ShowMessage("Enter major radius(R).", false, true); return;
                }
                if (string.IsNullOrEmpty(sh))
                {
                    overlayMessage.ShowMessage("Enter minro radius(r).", false, true); return;
                }
                double b;
                double h;
                //parse inputs
                try
                {
                   // double.Parse follows the current culture, and any parse failure reshows the
                   // prompt for that field.
                   b = double.Parse(sb); 
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter major radius(R)", false, true); return;
                }
                try
                {
                    h = double.Parse(sh);//r
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter minro radius(r).", false, true); return;
                }
                // Computes V = 2π²Rr². For example, R = 2 and r = 1 give π·1·1·2·π·2 = 4π² ≈
                // 39.4784.
                double area = Math.PI * h * h * 2 * Math.PI * b; //torus v= π*r²*2π*R;
                // The "0.###" format keeps at most three decimals and drops trailing zeros, so
                // 39.4784 displays as 39.478.
                lblResult.Text = area.ToString("0.###");
            }
            catch
            {
                //if error occure
                overlayMessage.ShowMessage("Error! please try again.", false, true);
                return;
            }
        }
    }
}
