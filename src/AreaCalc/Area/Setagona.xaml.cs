/*
 * Computes an area from one side length typed into a text field, showing it in a label, or an
 * overlay message when input is empty or unparseable.
 */
using AreaCalc.Controls;
using System;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Area
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Setagona : Xamarin.Forms.ContentPage
	{
		public Setagona()
		{
			InitializeComponent();
		}

		void btnCalc_Clicked(System.Object sender, System.EventArgs e)
		{
			try
			{
				// If Text is null, Trim throws and the outer catch shows the generic error.
				var str = txtA.Text.Trim();
				if (string.IsNullOrEmpty(str))
				{
					overlayMessage.ShowMessage($"Enter sied (a).", false, true);
					return;
				}
				double side;
				try
				{
					// Parse reads the current culture's number format.
					side = Double.Parse(str);
				}
				catch
				{
					overlayMessage.ShowMessage($"Enter valid side(a).", false, true);
					return;
				}

				// Side 1 gives 7 * 1 / 4 * 2.0765 = 3.633875, shown as "3.634" because "0.###"
				// keeps at most three decimals.
				var area = 7 * (side * side) / 4 * 2.0765;
				lblArea.Text = area.ToString("0.###");
			}
			catch
			{
				overlayMessage.ShowMessage($"Error! please try again.", false, true);
				return;
			}
		}
	}
}
