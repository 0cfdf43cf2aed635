namespace VolumeCalc.AppPages {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Xaml.Diagnostics;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class Barrel : global::Xamarin.Forms.ContentPage {

        public Barrel() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Checks r1, r2 and h in that order and stops at the first empty or unparsable one, so
        /// only one message shows at a time.
        /// </summary>
        private void btnCalc_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // Trim the enter value and store it into varaibles
                string baseStr = txtBase.Text.Trim();
                string widthStr = txtwidth.Text.Trim();
                string heightStr = txtHeight.Text.Trim();

                if (string.IsNullOrEmpty(baseStr))
                {
                    overlayMessage.ShowMessage("Enter Base/upper radius(r1).", false, true);
                    return;
                }

                if (string.IsNullOrEmpty(widthStr))
                {
                    overlayMessage.ShowMessage("Enter middle radius(r2).", false, true);
                    return;
                }

                if (string.IsNullOrEmpty(heightStr))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }

                double b1;
                try
                {
                    // Double.Parse follows the current culture, so the decimal separator depends
                    // on the device's language.
                    b1 = Double.Parse(baseStr);
                }
                catch (Exception ex)
                {
                    overlayMessage.ShowMessage("Enter valid  Base(B1).", false, true);
                    return;

                }
                double b2;
                try
                {
                    b2 = Double.Parse(widthStr);
                }
                catch (Exception ex)
                {
                    overlayMessage.ShowMessage("Enter upper base(B2).", false, true);
                    return;
                }

                double height;
                try
                {
                    height = Double.Parse(heightStr);
                }
                catch (Exception ex)
                {
                    overlayMessage.ShowMessage("Enter valid height (h).", false, true);
                    return;
                }
                // r2 counts twice and r1 once, each squared: r1 = 1, r2 = 2, h = 3 gives π * 3 *
                // (2 * 4 + 1) / 3 = 9π ≈ 28.274.
                double vol = (Math.PI * height * (2 * b2 * b2 + b1 * b1)) / 3;
                // Shows up to three decimals with no trailing zeros, so 9π shows as 28.274 and 2.5
                // as 2.5.
                lblResult.Text = vol.ToString("0.###");
            }
            catch (Exception ex)
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);

            }
        }
    }
}
