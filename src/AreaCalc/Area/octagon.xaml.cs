/*
 * Computes the area of a regular octagon from the side length typed into txtA and shows it in
 * lblArea, or reports input problems through overlayMessage.
 */
using System;
using Xamarin.Forms;

namespace AreaCalc.Area
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class octagon : ContentPage
    {
        public octagon()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                string aTxt = txtA.Text.Trim();
                if (string.IsNullOrEmpty(aTxt))
                {
                    overlayMessage.ShowMessage("Enter sied (a).", false, true);
                    return;
                }
                double a;
                try
                {
                    // Parsing uses the current culture, and any parse failure is caught so that
                    // only the message is shown.
                    a = double.Parse(aTxt);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(a).", false, true);
                    return;
                }
                // For example, a = 2 gives 2 × (1 + √2) × 4 ≈ 19.314, displayed as "19.314".
                double area = 2 * (1 + Math.Sqrt(2)) * a * a;
                lblArea.Text = area.ToString("0.###");
            }
            catch
            {
                // Also catches a null txtA.Text, since Trim then throws.
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
