/*
 * Computes the area of a regular pentagon from the side length typed into txtA and shows it in
 * lblArea, with overlay messages for empty or unparsable input.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace  AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pentagon : ContentPage
    {
        public pentagon()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string sa = txtA.Text.Trim();
                if (string.IsNullOrEmpty(sa))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }
                double a;
                try
                {
                    a = double.Parse(sa);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }
                // The area of a regular pentagon is sqrt(5(5+2√5))·a²/4; for a = 2 the root is
                // about 6.882, and times 4 over 4 it stays 6.882.
                double A = (Math.Sqrt(5 * (5 + 2 * Math.Sqrt(5))) * a * a) / 4;
                lblArea.Text = A.ToString("0.###");
            }
            catch
            {
                // Any other exception lands here, such as Trim being called on a null txtA.Text.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
