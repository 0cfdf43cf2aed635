/*
 * Code-behind for a content view whose layout is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupProgressBarCtl : ContentView
    {
        public PopupProgressBarCtl()
        {
            // Builds the children declared in the XAML; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
