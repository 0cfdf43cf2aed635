/*
 * Computes a triangle's area from the base and height entries when the calculate button is tapped,
 * and writes it to the area label. The input is trimmed, checked for blanks and then parsed, base
 * before height. Each failure shows a message in the overlay and returns before the label changes.
 */
namespace AreaCalc.Area
{
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class Triangle : Xamarin.Forms.ContentPage
    {
        public Triangle()
        {
            this.InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // A null Text makes Trim throw, which the outer catch reports as the generic
                // error.
                string strBase = txtBase.Text.Trim();
                string strHeight = txtHeight.Text.Trim();

                if (string.IsNullOrEmpty(strBase))
                {
                    {
                        overlayMessage.ShowMessage("Enter base(b).", false, true);
                        return;                        
                    }
                }

                if (string.IsNullOrEmpty(strHeight))
                {
                    overlayMessage.ShowMessage("Enter height(h).", false, true);
                    return;
                }

                double b;
                try
                {
                    // Parse uses the current culture and throws on any unreadable text, so each
                    // field gets its own message.
                    b = double.Parse(strBase);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid base(b).", false, true);
                    return;
                }

                double h;
                try
                {
                    h = double.Parse(strHeight);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid height(h).", false, true);
                    return;
                }

                // For example, b = 4 and h = 5 gives 20 / 2 = 10.
                double area = (h * b) / 2;

                // The format drops trailing zeros and keeps up to three decimals, so 10 shows
                // "10", 7.5 shows "7.5" and 1/3 shows "0.333".
                lblArea.Text = area.ToString("0.###");

            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }

        }
    }
}
