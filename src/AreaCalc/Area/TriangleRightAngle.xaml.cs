/*
 * Computes the properties of a right triangle from two typed leg lengths when the calculate button
 * is clicked. Each field is checked and parsed on its own, so the overlay message names the bad
 * input. The handler then derives the hypotenuse, area, perimeter, altitudes, medians, angles and
 * circle radii. Each result is written to a label with at most three decimals.
 */
using System;
using AreaCalc.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TriangleRightAngle : ContentPage
    {
        public TriangleRightAngle()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // A null Text makes Trim throw, which lands in the outer catch's generic message.
                string strBase = txtBase.Text.Trim();
                string strHeight = txtHeight.Text.Trim();

                if (String.IsNullOrEmpty(strBase))
                {
                    overlayMessage.ShowMessage("Enter base(b).", false, true);
                    return;
                }
                if (String.IsNullOrEmpty(strHeight))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }
                double dbBase;
                try
                {
                    dbBase = Double.Parse(strBase);
                }
                catch (Exception)
                {
                    overlayMessage.ShowMessage("Enter valid base(b).", false, true);
                    return;
                }

                double dbHeight;
                try
                {
                    dbHeight = Double.Parse(strHeight);
                }
                catch (Exception)
                {
                    overlayMessage.ShowMessage("Enter valid height(h).", false, true);
                    return;
                }

                // Example: base 3 and height 4 give hypotenuse 5, area 6 and perimeter 12. Zero
                // legs give NaN text rather than an exception, because double division does not
                // throw.
                double Hypotenuse = Math.Sqrt((dbHeight * dbHeight) + (dbBase * dbBase));
                double Area = (dbHeight * dbBase) / 2;

                lblArea.Text = Area.ToString("0.###");
                lblPrem.Text = (dbHeight + dbBase + Hypotenuse).ToString("0.###");

                lblAltA.Text = dbBase.ToString("0.###");
                lblAltB.Text = dbHeight.ToString("0.###");
                // The altitude to the hypotenuse is the leg product divided by it: 12 / 5 = 2.4.
                lblAltC.Text = ((dbHeight * dbBase )/ Hypotenuse).ToString("0.###");

                lblmedianC.Text = (Hypotenuse / 2).ToString("0.###");
                // Each median here is sqrt(4·x² + y²) / 2, so base 3 and height 4 give sqrt(52) /
                // 2 ≈ 3.606 on this line.
                lblmedianA.Text = (Math.Sqrt((4 * dbBase * dbBase) + (dbHeight * dbHeight)) / 2).ToString("0.###");
                lblmedianB.Text = (Math.Sqrt((4 * dbHeight * dbHeight) + (dbBase * dbBase)) / 2).ToString("0.###");

                // angle in radian result*180/pi
                double dbTempAngleA = (Math.Acos(dbBase / Hypotenuse)) * 180 / Math.PI;

                // Base over hypotenuse, 3/5, gives about 53.13 degrees, and the other acute angle
                // is the rest of 90.
                lblAngleA.Text = dbTempAngleA.ToString("0.###");
                lblAngleB.Text = (180 - dbTempAngleA - 90).ToString("0.###");
                lblAngleC.Text = "90";

                // Half the hypotenuse is the circumradius. The next line divides the leg product
                // by the perimeter to get the inradius: 12 / 12 = 1.
                lblCircleOut.Text = (Hypotenuse / 2).ToString("0.###");
                lblCircleIn.Text = ((dbHeight * dbBase) / ((dbHeight + dbBase +  Hypotenuse))).ToString("0.###");
            }
            catch (Exception)
            { 
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
