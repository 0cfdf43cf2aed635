/*
 * Reads two ellipse radii from text boxes, checks them, and shows the area and an approximate
 * perimeter in labels, reporting bad input through an overlay message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ellipse : ContentPage
    {
        public ellipse()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string r1 = txtA.Text.Trim();
                string r2 = txtB.Text.Trim();

                // The checks run in order, so only the first problem is reported and nothing is
                // computed.
                if (string.IsNullOrEmpty(r1)) { overlayMessage.ShowMessage("Enter radius (a).", false, true); return; }
                if (string.IsNullOrEmpty(r2)) { overlayMessage.ShowMessage("Enter radius (b).", false, true); return; }
                double a, b;
                try { a = Double.Parse(r1); } catch { overlayMessage.ShowMessage("Enter valid radius (a).", false, true); return; }
                try { b = Double.Parse(r2); } catch { overlayMessage.ShowMessage("Enter valid radius (b).", false, true); return; }

                // The "0.###" format keeps at most three decimals, so a=b=1 shows 3.142.
                double area = Math.PI * a * b; lblArea.Text = area.ToString("0.###");

                double perimeter = Math.PI * (a + b);
                // h is minus three times Ramanujan's (a-b)²/(a+b)², so Sqrt(h+4) gives his √(4-3h)
                // term.
                double h = -3 * Math.Pow(a - b, 2) / Math.Pow(a + b, 2);
                // Applies Ramanujan's factor 1+3h/(10+√(4-3h)); for a=b=1 the factor is 1 and the
                // perimeter is 2π≈6.283.
                perimeter *= 3 * Math.Pow(a - b, 2) / (Math.Pow(a + b, 2) * (Math.Sqrt(h + 4) + 10)) + 1;
                lblPeri.Text = perimeter.ToString("0.###");
            }
            catch
            {
                // Catches any other exception, for example Trim on a null Text.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
