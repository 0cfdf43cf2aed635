/*
 * Computes a triangle's area, perimeter and three angles from three typed side lengths when the
 * calculate button is pressed. The click handler checks the sides in order a, b, c, stops at the
 * first empty or unparseable one with an overlay message, then applies Heron's formula and the law
 * of cosines and writes the results to labels.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Triangle1 : ContentPage
    {
        public Triangle1()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Trimming first makes whitespace-only input count as empty; a null Text makes
                // Trim throw, which lands in the outer catch.
                string a = txtA.Text.Trim();
                string b = txtB.Text.Trim();
                string c = txtC.Text.Trim();
                if (string.IsNullOrEmpty(a))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(b))
                {
                    overlayMessage.ShowMessage("Enter sied (b).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(c))
                {
                    overlayMessage.ShowMessage("Enter sied (c).", false, true);
                    return;
                }
                // Each side is parsed in its own try so the message can name the side that failed;
                // double.Parse without a provider follows the current culture's number format.
                double aa;
                try
                {
                    aa = double.Parse(a);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }
                double bb;
                try
                {
                    bb = double.Parse(b);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(b).", false, true);
                    return;
                }
                double cc;
                try
                {
                    cc = double.Parse(c);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(c).", false, true);
                    return;
                }

                // Heron's formula with s as the semi-perimeter: for 3, 4, 5, s = 6 and area =
                // sqrt(6*3*2*1) = 6. Sides that cannot form a triangle, such as 1, 1, 5, give a
                // negative product, and Math.Sqrt returns NaN rather than throwing.
                double s = (aa + bb + cc) / 2;
                double area = Math.Sqrt(s * (s - aa) * (s - bb) * (s - cc));

                // "0.###" keeps up to three decimals and drops trailing zeros, so 6 shows as "6".
                lblArea.Text = area.ToString("0.###");
                lblPrem.Text = (aa + bb + cc).ToString("0.###");

                // Law of cosines, converted from radians to degrees; each angle is opposite the side
                // of its letter, so for 3, 4, 5 angle C comes out 90. A zero side divides by zero
                // and yields NaN.
                lblAngleC.Text = (Math.Acos((aa * aa + bb * bb - cc * cc) / (2 * aa * bb)) * 180 / Math.PI).ToString("0.##");
                lblAngleA.Text = (Math.Acos((cc * cc + bb * bb - aa * aa) / (2 * cc * bb)) * 180 / Math.PI).ToString("0.##");
                lblAngleB.Text = (Math.Acos((cc * cc + aa * aa - bb * bb) / (2 * cc * aa)) * 180 / Math.PI).ToString("0.##");
            }
            catch
            {
                // Catches exceptions raised outside the per-side parse blocks, such as a null Text
                // in the trims above.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
