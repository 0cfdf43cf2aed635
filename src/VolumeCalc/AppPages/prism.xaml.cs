/*
 * Computes the volume and surface area of a triangular prism from three side lengths and a height
 * typed into four entry fields. On a click, the handler trims each field, rejects the first empty
 * one and then the first one that fails to parse, showing an overlay message and stopping.
 * Otherwise it applies Heron's formula for the triangle's area and writes both results to labels.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class prism : ContentPage
    {
        public prism()
        {
            InitializeComponent();
        }

        private void btnCalc_Clicked(object sender, EventArgs e)
        {
            try
            {
                // If any Text is null, Trim throws and the outer catch shows the generic error
                // instead of a field-specific one.
                string _Alen = txtRadius.Text.Trim();
                string _Blen = txtLength.Text.Trim();
                string _Clen = txtDepth.Text.Trim();
                string _Heigh = txtHeight.Text.Trim();
                // Emptiness is checked for all four fields before any parsing, so a blank field is
                // reported ahead of an invalid one.
                if (string.IsNullOrEmpty(_Alen))
                {
                    overlayMessage.ShowMessage("Enter side(a).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(_Blen))
                {
                    overlayMessage.ShowMessage("Enter side(b).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(_Clen))
                {
                    overlayMessage.ShowMessage("Enter side(c).", false, true);
                    return;
                }
                if (string.IsNullOrEmpty(_Heigh))
                {
                    overlayMessage.ShowMessage("Enter Height(h).", false, true);
                    return;
                }
                double _rad = 0.0;
                try
                {
                    // double.Parse follows the current culture's number format, and negative
                    // values pass.
                    _rad = double.Parse(_Alen);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid  side(a).", false, true);
                    return;
                }
                double _len = 0.0;
                try
                {
                    _len = double.Parse(_Blen);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(b).", false, true);
                    return;
                }
                double _dep = 0.0;
                try
                {
                    _dep = double.Parse(_Clen);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid side(c).", false, true);
                    return;
                }
                double _height = 0.0;
                try
                {
                    _height = double.Parse(_Heigh);
                }
                catch
                {
                    overlayMessage.ShowMessage("Enter valid Height(h).", false, true);
                    return;
                }

                //Volume= Area of triangle x Height
                //Semi-perimeter (s) = (a+b+c)/2
                //Area of Traingle=√s(s-a)(s-b)(s-c)
                double s = (_rad + _len + _dep) / 2;
                // For a=3, b=4, c=5: s=6, product 6·3·2·1=36, so AT=6. Sides that cannot form a
                // triangle make the product negative, and Math.Sqrt then returns NaN without
                // throwing.
                double AT = Math.Sqrt(s * (s - _rad) * (s - _len) * (s - _dep));
                double V = _height * AT;

                //Surface area: A=2(√s(s-a)(s-b)(s-c))+h(a+b+c)
                double ST = _rad + _len + _dep;
                // With h=10 and the 3-4-5 sides: ST=12, V=60, A=2·6+10·12=132.
                double A = 2 * AT + _height * ST;

                // "0.###" keeps at most three decimals and drops trailing zeros.
                lblResult.Text = V.ToString("0.###");
                lblArea.Text = A.ToString("0.###");
            }
            catch
            {
                overlayMessage.ShowMessage("Error! please try again.", false, true);
            }
        }
    }
}
