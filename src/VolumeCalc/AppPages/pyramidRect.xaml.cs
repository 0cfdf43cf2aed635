/*
 * Computes the volume and total surface area of a pyramid with a rectangular base from three text
 * entries (sides a, b and height h). The click handler validates the entries in a fixed order,
 * first emptiness and then parsing, and stops at the first problem with an overlay message.
 * Otherwise it writes both results to two labels.
 */
namespace VolumeCalc.AppPages {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class pyramidRect : global::Xamarin.Forms.ContentPage {
        
        public pyramidRect() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// On any early return the result labels keep whatever they showed before.
        /// </summary>
        private void btnCalc_Clicked(object sender, System.EventArgs e) {
            
            try {
                // If an entry's Text is null, Trim throws and the outer catch shows the general
                // error instead of a field-specific one.
                string lengthText = this.txtBase.Text.Trim();
                string widthText = this.txtwidth.Text.Trim();
                string heightText = this.txtHeight.Text.Trim();
                if ((string.IsNullOrEmpty(lengthText) == true)) {
                    this.overlayMessage.ShowMessage("Enter length(a).", false, true);
                    return;
                }
                if ((string.IsNullOrEmpty(widthText) == true)) {
                    this.overlayMessage.ShowMessage("Enter width(b).", false, true);
                    return;
                }
                if ((string.IsNullOrEmpty(heightText) == true)) {
                    this.overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }
                double length;
                try {
                    // Text that double.Parse cannot read as a number throws, and only this field's
                    // message is shown.
                    length = double.Parse(lengthText);
                }
                catch {
                    this.overlayMessage.ShowMessage("Enter valid length (a).", false, true);
                    return;
                }
                double width;
                try {
                    width = double.Parse(widthText);
                }
                catch {
                    this.overlayMessage.ShowMessage("Enter valid width (b).", false, true);
                    return;
                }
                double height;
                try {
                    height = double.Parse(heightText);
                }
                catch {
                    this.overlayMessage.ShowMessage("Enter valid height (h).", false, true);
                    return;
                }
                // For a=6, b=4, h=3 the volume is 6*4*3/3 = 24.
                double volume = length * width * height / 3;
                // Base area plus two pairs of triangular faces; each pair equals side times the
                // slant height to that side. For 6, 4, 3: 24 + 6*sqrt(4+9) + 4*sqrt(9+9) ≈ 24 +
                // 21.633 + 16.971 = 62.604.
                double area = length * width
                            + length * Math.Sqrt(Math.Pow(width / 2, 2) + height * height)
                            + width * Math.Sqrt(Math.Pow(length / 2, 2) + height * height);
                // "0.###" keeps at most three decimals and drops trailing zeros, so 24 shows as
                // "24".
                this.lblResult.Text = volume.ToString("0.###");
                this.lblArea.Text = area.ToString("0.###");
            }
            catch {
                this.overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
