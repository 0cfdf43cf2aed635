/*
 * Serves as a menu of triangle kinds: each card's click handler builds a new calculator page,
 * gives it a title and a white background, and pushes it onto the navigation stack. The pages
 * share no state.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AreaCalc.Controls;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeTriangle : ContentPage
    {
        public HomeTriangle()
        {
            // Loads the compiled XAML layout; it must run before any controls declared there are
            // used.
            InitializeComponent();             
        }

        private async void CardCtl_ClickEvent(object sender, EventArgs e)
        {
            // Each tap creates a fresh page instance, so values typed on an earlier visit are not
            // kept.
            await Navigation.PushAsync(new Area.Triangle() { Title = "Triangle", BackgroundColor = Color.White });
        }
        /// <summary>
        /// Opens a different page from the handler above but under the same "Triangle" title.
        /// </summary>
        private async void CardTriangle_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Area.Triangle1() { Title = "Triangle", BackgroundColor = Color.White });
        }

        private async void CardEqiTriangle_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Area.Triangle2() { Title = "Equilateral triangle", BackgroundColor = Color.White });
        }

        private async void CardEqiTriangleIsosceles_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Area.TriangleIsosceles() { Title = "Isosceles Triangle", BackgroundColor = Color.White });
        }

        private async void CardEqiTriangleRight_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Area.TriangleRightAngle() { Title = "Right Angle Triangle", BackgroundColor = Color.White });
        }

    }
}
