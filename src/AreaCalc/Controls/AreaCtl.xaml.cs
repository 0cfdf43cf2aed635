/*
 * Code-behind for a reusable Xamarin.Forms view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AreaCtl : ContentView
    {
        public AreaCtl()
        {
            // Builds the view from its XAML, so it must run before named elements are used.
            InitializeComponent();
        }
    }
}
