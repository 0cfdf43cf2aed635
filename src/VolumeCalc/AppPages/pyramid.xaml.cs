/*
 * Computes the volume and surface area of a square-based pyramid from the base and height entries
 * when the calculate button is clicked. Empty or unparsable input stops early with an overlay
 * message, and any other exception shows a generic error.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pyramid : ContentPage
    {
        public pyramid()
        {
            InitializeComponent();
        }
        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                String r = txtBase.Text.Trim();
                String h = txtHeight.Text.Trim();

                if (String.IsNullOrEmpty(r))
                { overlayMessage.ShowMessage("Enter base width(r).", false, true); return; }
                if (String.IsNullOrEmpty(h))
                { overlayMessage.ShowMessage("Enter height(h).", false, true); return; }

                Double rn;
                // Parsing uses the current culture, and non-numeric text gets its own message
                // rather than the generic one.
                try { rn = Double.Parse(r); } catch { overlayMessage.ShowMessage("Enter valid base.", false, true); return; }
                Double hn;
                try { hn = Double.Parse(h); } catch { overlayMessage.ShowMessage("Enter valid height.", false, true); return; }

                // Volume (h × r² × 0.333)
                Double Volume = rn * rn * hn / 3; ;

                // Surface Area: (2 x r x √(r²/4 + h²) + r²)
                Double SA = 2 * rn * Math.Sqrt(((rn * rn) / 4) + (hn * hn)) + (rn * rn);

                // For base 3 and height 4 the labels show "12" and "34.632", because "0.###" keeps
                // at most three decimals and drops trailing zeros.
                lblResult.Text = Volume.ToString("0.###");
                lblArea.Text = SA.ToString("0.###");
            }
            catch
            {
                // Reached, for example, when an entry's Text is null and Trim throws.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
