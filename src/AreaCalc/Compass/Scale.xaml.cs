/*
 * A Xamarin.Forms page whose controls come from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Compass
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Scale : ContentPage
	{
		public Scale ()
		{
			// Must run first so the controls declared in XAML exist.
			InitializeComponent ();
		}

		protected override void OnAppearing()
		{

		}
	}
}
