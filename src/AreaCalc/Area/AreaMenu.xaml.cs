/*
 * Serves as a menu of shape cards, each of which opens its own area page. Every click handler
 * creates a fresh page, sets its title and a white background, and pushes it onto the navigation
 * stack with Navigation.PushAsync. The handlers share no state and the page holds no fields, so
 * they can run in any order. PushAsync needs this page to be hosted in a NavigationPage for the
 * push to work.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AreaCalc.Helper;
using AreaCalc.Controls;

namespace AreaCalc.Area
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AreaMenu : ContentPage
    {
        public AreaMenu()
        {
            // Builds the controls declared in the XAML and hooks up their events, so it must run
            // before any of them are used.
            InitializeComponent();
        }

        /// <summary>
        /// Pushes HomeTriangle under the same "Triangle" title that CardTriangle_ClickEvent gives
        /// Triangle1, so the two pages look alike in the title bar.
        /// </summary>
        private async void CardCtl_ClickEvent(object sender, EventArgs e)
        {
            // An event handler needs the async void signature, and awaiting keeps the UI thread
            // free while the push animates.
            await Navigation.PushAsync(new HomeTriangle() { Title = "Triangle", BackgroundColor = Color.White });
        }

        private async void CardTriangle_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Triangle1() { Title = "Triangle", BackgroundColor = Color.White });
        }

        private async void CardEqiTriangle_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Triangle2() { Title = "Equilateral triangle", BackgroundColor = Color.White });
        }

        private async void CardSquare_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Square() { Title = "Square", BackgroundColor = Color.White });
        }

        private async void CardCtlRect_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Rectangle() { Title = "Rectangle", BackgroundColor = Color.White });
        }

        private async void CardParallelogram_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Parallelogram() { Title = "Parallelogram", BackgroundColor = Color.White });
        }

        private async void CardTrapezoid_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Trapezoid() { Title = "Trapezoid ", BackgroundColor = Color.White });
        }

        private async void CardCtlCircle_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Circle() { Title = "Circle ", BackgroundColor = Color.White });
        }

        private async void CardCtlellipse_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ellipse() { Title = "Ellipse ", BackgroundColor = Color.White });
        }

        private async void CardCtlpentagon_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new pentagon() { Title = "Pentagon ", BackgroundColor = Color.White });
        }

        private async void CardCtlHexagon_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Hexagon() { Title = "Hexagon ", BackgroundColor = Color.White });
        }

        private async void CardCtlSeptagon_ClickEvent(object sender, EventArgs e)
        {
            // The Setagona page is shown under the title "Heptagon".
            await Navigation.PushAsync(new Setagona() { Title = "Heptagon ", BackgroundColor = Color.White });
        }

        private async void CardCtlOctagon_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new octagon() { Title = "Octagon ", BackgroundColor = Color.White });
        }

        private async void CardRing_ClickEvent(object sender, EventArgs e)
        {
            // The DoNut page is shown under the title "Ring".
            await Navigation.PushAsync(new DoNut() { Title = "Ring ", BackgroundColor = Color.White });
        }

        private async void CardCtlCircleSector_ClickEvent(object sender, EventArgs e)
        {
            // Each tap pushes a new instance, not the page that was shown on an earlier visit.
            await Navigation.PushAsync(new CircleSector() { Title = "Circle Sector", BackgroundColor = Color.White });
        }
    }
}
