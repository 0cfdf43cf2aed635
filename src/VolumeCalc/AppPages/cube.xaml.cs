/*
 * Computes a rectangular box's volume, surface area and space diagonal from three text entries and
 * shows them in three labels. The click handler trims each entry, stops at the first empty or
 * unparsable one with an overlay message, then derives all three values and formats them. Any
 * other exception is caught and reported through the same overlay.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class cube : ContentPage
    {
        public cube()
        {
            InitializeComponent();

      
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If an entry's Text is null, Trim throws and the outer catch shows the generic
                // error message.
                string str_l = txtLength.Text.Trim();
                string str_h = txtHeight.Text.Trim();
                string str_d = txtWidth.Text.Trim();

                // The checks run in the order length, height, width, so only the first blank field
                // is reported.
                if (string.IsNullOrEmpty(str_l))
                {
                    overlayMessage.ShowMessage("Enter length(l).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(str_h))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(str_d))
                {
                    overlayMessage.ShowMessage("Enter width(d).", false, true);
                    return;
                }

                double length = 0;

                try
                {
                    // Each value is parsed in its own try so the message can name the field that
                    // failed, whether from a bad format or an overflow.
                    length = double.Parse(str_l);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid length.", false, true);
                    return;
                }

                double height = 0;
                try
                {
                    height = double.Parse(str_h);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height.", false, true);
                    return;
                }

                double width = 0;
                try
                {
                    width = double.Parse(str_d);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid width.", false, true);
                    return;
                }

                double result = length * width * height;

                // Worked example: length 2, width 3 and height 4 give a volume of 24 and a surface
                // area of 2 × (6 + 8 + 12) = 52.
                double surface_area = 2 * (length * width + height * length + height * width);

                // For the same 2, 3, 4 box, the diagonal is √(4 + 16 + 9) = √29, which is shown as
                // "5.385".
                double diagonal = Math.Sqrt(length * length + height * height + width * width);

                // The "0.###" format keeps at most three decimals; for 1, 1, 1 the diagonal √3
                // shows as "1.732".
                lblResult.Text = result.ToString("0.###");

                lblArea.Text = surface_area.ToString("0.###");

                lbldia.Text = diagonal.ToString("0.###");


            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }


    }
}
