/*
 * Computes equilateral-triangle measurements from one entered side: the click handler validates
 * and parses the text, then fills labels with area, perimeter and derived lengths, showing input
 * errors in an overlay message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Triangle2 : ContentPage
    {
        public Triangle2()
        {
            InitializeComponent();
        }

        void btnCalc_Clicked(object sender, System.EventArgs e)
        {
            // The outer catch turns any other failure, such as a null entry text making Trim
            // throw, into a generic error message.
            try
            {
                string aText = txtA.Text.Trim();
                if (System.String.IsNullOrEmpty(aText))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }
                double a;
                try
                {
                    // Parsing follows the current culture, and a parse failure returns before any
                    // label changes.
                    a = double.Parse(aText);
                }
                catch (Exception)
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }

                // For a = 2: area ≈ 1.732, perimeter 6, a·√3/2 ≈ 1.732, a·√3/3 ≈ 1.155, a·√3/6 ≈
                // 0.577; "0.###" shows at most three decimals.
                double area = a * a * System.Math.Sqrt(3) / 4;
                lblArea.Text = area.ToString("0.###");
                lblPrem.Text = (3 * a).ToString("0.###");

                lblAlt.Text = (a * System.Math.Sqrt(3) / 2).ToString("0.###");
                lblMed.Text = (a * System.Math.Sqrt(3) / 2).ToString("0.###");
                lblangl.Text = (a * System.Math.Sqrt(3) / 2).ToString("0.###");
                lblCircleOut.Text = (a * System.Math.Sqrt(3) / 3).ToString("0.###");
                lblCircleIn.Text = (a * System.Math.Sqrt(3) / 6).ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
