/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VolumeCalc.AppPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SphereSector : ContentPage
	{
		public SphereSector ()
		{
			// Loads the XAML-defined controls.
			InitializeComponent ();
		}
	}
}
