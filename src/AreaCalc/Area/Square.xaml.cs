/*
 * Computes a square's area, diagonal and perimeter from the typed side length, or shows an overlay
 * message for empty, unparsable or failing input.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Square : ContentPage
    {
        public Square()
        {
            InitializeComponent();

        }
        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A null Text throws here and reaches the outer catch; whitespace-only input
                // becomes empty after Trim.
                string strA = txtA.Text.Trim();
                if (string.IsNullOrEmpty(strA)) { overlayMessage.ShowMessage("Enter sied (a).",false,true); return; }

                double side_a;
                // A parse failure returns before any label is set, so earlier results stay on
                // screen.
                try { side_a = double.Parse(strA); } catch { overlayMessage.ShowMessage("Enter valid side(a).", false, true);  return; }
                
                
                //Calculation
                double Area = side_a * side_a;
                // For example, side 3 gives 4.243 after "0.###" formatting.
                double Dia = Math.Sqrt(2) * side_a;       // diagonal

                //Result
                lblArea.Text = Area.ToString("0.###");
                lbldia.Text = Dia.ToString("0.###");
                lblPeri.Text = (4 * side_a).ToString("0.###");
            }
            catch { overlayMessage.ShowMessage("Error! please try again.", false, true); }


        }
    }
}
