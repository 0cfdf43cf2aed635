/*
 * Computes a parallelogram's area from a side and a height typed into two boxes when the button is
 * clicked, stopping at the first empty or unparseable input with an overlay message and otherwise
 * writing the product to the area label.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Parallelogram : ContentPage
    {
        public Parallelogram()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A null Text makes Trim throw, which the outer catch reports as the generic
                // error.
                var sa = txtA.Text.Trim();
                var sb = txtB.Text.Trim();
                if (string.IsNullOrEmpty(sa))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }
                else if (string.IsNullOrEmpty(sb))
                {
                    overlayMessage.ShowMessage("Enter height (h).", false, true);
                    return;
                }
                double a;
                try
                {
                    // Parsing uses the current culture, so the decimal separator follows device
                    // settings.
                    a = Convert.ToDouble(sa);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }
                double b;
                try
                {
                    b = Convert.ToDouble(sb);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height(h).", false, true);
                    return;
                }

                double area = a * b;
                // Up to three decimals, trailing zeros dropped: 2.5 × 3.25 shows 8.125, 2 × 3
                // shows 6.
                lblArea.Text = area.ToString("0.###");

            }
            catch (Exception)
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
