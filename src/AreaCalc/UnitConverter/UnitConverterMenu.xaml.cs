/*
 * Serves as a menu page of category cards whose click handlers each build a new converter page and
 * push it onto the navigation stack. Most cards open UnitConverterCal, passing a distinct integer
 * code to its constructor along with a page title. The number card opens ConvertNumber instead.
 */
using AreaCalc.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.UnitConverter
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnitConverterMenu : ContentPage
    {
        public UnitConverterMenu()
        {
            // Builds the controls declared in the XAML and wires the card click handlers below, so
            // it must run before the page is shown.
            InitializeComponent();
        }

        async void CardCtlLength_ClickEvent(object sender, System.EventArgs e)
        {
            // Each click constructs a fresh page, so no state carries over from an earlier visit;
            // awaiting PushAsync lets the navigation animation finish inside this handler.
            await  this.Navigation.PushAsync(new UnitConverterCal(1) { Title = "Length" });

        }

        async void CardCtlTemp_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(2) { Title = "Unit Converter" });

        }

        async void CardCtlArea_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(3) { Title = "Area" });
        }

        async void CardCtlVolume_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(4) { Title = "Unit Converter" });
        }

        async void CardCtlTime_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(5) { Title = "Time" });
        }

        async void CardCtlweight_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(6) { Title = "Weight" });
        }

        async void  CardCtlNumber_ClickEvent(object sender, System.EventArgs e)
        {
            // No integer code is passed here, unlike every other card.
            await this.Navigation.PushAsync(new ConvertNumber() { Title = "Unit Converter"});
        }

        async void CardCtlComp_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(8) { Title = "Storage" });
        }

        async void CardCtlAngle_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(9) { Title = "Angle" });
        }
         async void CardCtlSpeed_ClickEvent(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new UnitConverterCal(10) { Title = "Speed" });
        }
        async void CardCtlPressure_ClickEvent(object sender, System.EventArgs e)
        {
            // The highest code passed from this menu is 11.
            await this.Navigation.PushAsync(new UnitConverterCal(11) { Title = "Pressure" });
        }
    }
}
