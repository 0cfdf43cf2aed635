/*
 * Shows a red page whose stack holds one welcome label, centered by CenterAndExpand on both axes.
 */
using Xamarin.Forms;

using Xamarin.Forms.Xaml;


namespace AreaCalc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class splash : ContentPage
    {
        public splash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BackgroundColor = Color.Red;
            
            var layout = new StackLayout();

            var label = new Label
            {
                Text = "Welcome to Xamarin.Forms!",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            layout.Children.Add(label);
            Content = layout;
        }
    }
}
