/*
 * Computes a cone's volume and total surface area from the radius and height entries when the
 * button is clicked. Bad input gets a message on the overlay, and each result shows up to three
 * decimals.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Cone : ContentPage
	{
		public Cone()
		{
			InitializeComponent();
		}

		private void btnCalc_Clicked(object sender, EventArgs e)
		{
			try
			{
				// A null Text makes Trim throw, which the outer catch turns into the generic
				// error.
				string rv = txtRadius.Text.Trim();
				string hv = txtHeight.Text.Trim();

				if (string.IsNullOrEmpty(rv))
				{
					overlayMessage.ShowMessage("Enter radius(r).", false, true);
					return;
				}

				if (string.IsNullOrEmpty(hv))
				{
					overlayMessage.ShowMessage("Enter height(h).", false, true);
					return;
				}

				double r;
				try
				{
					r = double.Parse(rv);
				}
				catch
				{
					overlayMessage.ShowMessage("Enter valid radius(r).", false, true);
					return;
				}

				double h;
				try
				{
					h = double.Parse(hv);
				}
				catch
				{
					overlayMessage.ShowMessage("Enter valid height(h).", false, true);
					return;
				}

				// Volume is πr²h/3; r=3, h=4 gives 12π ≈ 37.699.
				double result = (Math.PI * r * r * h) / 3;
				// The slant height is √(h²+r²), so r=3, h=4 gives slant 5 and area π·3·8 ≈ 75.398.
				double arearesult = Math.PI * r * (r + Math.Sqrt(h * h + r * r));

				// "0.###" drops trailing zeros, so 12.5 shows as "12.5".
				lblResult.Text = result.ToString("0.###");
				lblArea.Text = arearesult.ToString("0.###");
			}
			catch
			{
				overlayMessage.ShowMessage("Error! please try again.", false, true);
			}

		}
	}
}
