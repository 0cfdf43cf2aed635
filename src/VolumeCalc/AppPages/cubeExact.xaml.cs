/*
 * Reads a cube side from the entry field, computes the volume, surface area and space diagonal,
 * and writes each to its own label, showing an overlay message instead when the input is empty,
 * unparsable or errors.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cubeExact : ContentPage
    {
        public cubeExact()
        {
            InitializeComponent();
        }
        void btnCalc_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // A null Text makes Trim throw, which the outer catch turns into the generic error
                // message.
                string strVal = txtLength.Text.Trim();
                if (string.IsNullOrEmpty(strVal))
                {
                    overlayMessage.ShowMessage("Enter cube side (a).", false, true);

                    return;
                }


                double a;
                try
                {
                    // Parsing follows the current culture; any exception here shows the
                    // invalid-side message.
                    a = double.Parse(strVal);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side (a).", false, true);
                    return;
                }

                // For a = 2: V = 8, A = 24, d ≈ 3.464.
                double V = Math.Pow(a, 3);                    // a^3
                double A = 6 * a * a;                         // 6a^2
                double d = Math.Sqrt(3) * a;                  // √3 a

                // The "0.###" format keeps at most three decimals and drops trailing zeros.
                lblResult.Text = V.ToString("0.###");
                lblArea.Text = A.ToString("0.###");
                lbldia.Text = d.ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }

}
