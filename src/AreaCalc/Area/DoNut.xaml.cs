/*
 * Reads two radii, R and r, from text entries and shows π(R² − r²) in a label. Empty or unparsable
 * input stops the calculation early with an overlay message, and an outer catch turns any other
 * exception into a generic error.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AreaCalc.Controls;
namespace AreaCalc.Area
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DoNut : ContentPage
    {        
        public DoNut()
        {
            InitializeComponent();
        }
        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A null Text would throw here, and the outer catch would report it as the generic
                // error.
                string strR = txtA.Text.Trim();
                string strr = txtB.Text.Trim();
                if (string.IsNullOrEmpty(strR))
                {
                    overlayMessage.ShowMessage("Enter radius (R).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(strr))
                {
                    overlayMessage.ShowMessage("Enter radius (r).", false, true);
                    return;
                }
                double R;
                // Any parse failure is caught locally so the message can name which radius was
                // bad.
                try { R = double.Parse(strR); }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius (R).", false, true);
                    return;
                }
                double r;
                try { r = double.Parse(strr); }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid radius (r).", false, true);
                    return;
                }
                // For example, R = 3 and r = 2 gives π × (9 − 4) ≈ 15.70796.
                double A = Math.PI * ((R * R) - (r * r));
                // The "0.###" format keeps at most three decimals and drops trailing zeros, so
                // 15.70796 shows as "15.708".
                lblArea.Text = A.ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
