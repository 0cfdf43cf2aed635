/*
 * Shows a menu of volume shapes and, on each tap or click, builds a new calculator page for that
 * shape and pushes it onto the navigation stack. Each handler sets the new page's Title, which the
 * navigation bar shows, and every handler except the tap handler also sets a white background. The
 * handlers share no state. The constructor's InitializeComponent must run first so the controls
 * that raise these events exist, and the page must sit inside a NavigationPage for PushAsync to
 * work.
 */
using AreaCalc.Controls;
using AreaCalc.Helper;
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using VolumeCalc;
namespace AreaCalc.VolCal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VolumMenu : ContentPage
    {
        public VolumMenu()
        {
            // Builds the controls declared in the compiled XAML. Nothing in this class calls the
            // handlers below, so they are reached only through event bindings in that markup, and
            // renaming one means changing its binding as well.
            InitializeComponent();

        }

        /// <summary>
        /// Unlike the card handlers, this one leaves BackgroundColor unset, so the cylinder page
        /// keeps whatever background it sets for itself.
        /// </summary>
        async void TapGestureOpenCylinder_Tapped(object sender, EventArgs e)
        {
            // As an async void handler, the control raising the event does not wait for the push
            // to finish, and any exception from PushAsync is not passed back to that control.
            await Navigation.PushAsync(new VolumeCalc.AppPages.cylinder() { Title= "Cylinder" });
        }

        /// <summary>
        /// Each call builds a new page, so values typed on an earlier visit are gone once that page
        /// is popped, and two quick clicks push two separate copies.
        /// </summary>
        async void CardCtl_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.cylinder() { Title = "Cylinder", BackgroundColor = Color.White });
        }
        async void CardCtlBarrel_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.Barrel() { Title = "Barrel", BackgroundColor = Color.White });
        }
        async void CardCylinderHollow_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.cylinderHollow() { Title = "Hollow Cylinder", BackgroundColor = Color.White });
        }
        async void CardCtlcylinder1_ClickEvent(object sender, EventArgs e)
        {
            // The page type and the title name different shapes, so match on the handler and the
            // page type, not the title, when tracing a card to its page.
            await Navigation.PushAsync(new VolumeCalc.AppPages.cylinderH() { Title = "Partial filled Cylinder", BackgroundColor = Color.White });
        }
        async void CardCtlCone_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.Cone() { Title = "Cone", BackgroundColor = Color.White });
        }
        async void CardCtlConeTruncated_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.ConeTruncated() { Title = "Cone", BackgroundColor = Color.White });
        }
       
        async void CardCtlCubeExact_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.cubeExact() { Title = "Cube", BackgroundColor = Color.White });
        }
        async void CardCtlCube_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.cube() { Title = "Rectangle Cube", BackgroundColor = Color.White });
        }
        async void CardCtlPyramid_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.pyramid() { Title = "Square Pyramid", BackgroundColor = Color.White });
        }
        async void CardCtlPyramidRect_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.pyramidRect() { Title = "Rectangle Pyramid", BackgroundColor = Color.White });
        }
        async void CardCtlPrism_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.prism() { Title = "Prism", BackgroundColor = Color.White });
        }
        async void CardCtlSphere_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.Sphere() { Title = "Sphere", BackgroundColor = Color.White });
        }
        async void CardCtlSphereCap_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.SphereCap() { Title = "Spherical Cap", BackgroundColor = Color.White });
        }
        async void CardCtlSphereSeg_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.SphereSegment() { Title = "Spherical segment", BackgroundColor = Color.White });
        }
        async void CardCtlSphereSlice_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.SphereSlice() { Title = "Spherical slice", BackgroundColor = Color.White });
        }
        
        async void CardCtlSphereSector_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.SphereSector() { Title = "Spherical Sector", BackgroundColor = Color.White });
        }
        async void CardCtlEllipsoid_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.Ellipsoid() { Title = "Ellipsoid", BackgroundColor = Color.White });
        }

        
        /// <summary>
        /// Leads away from the shape pages to a page of other apps. OtherApps is named without the
        /// VolumeCalc.AppPages prefix that every shape page uses.
        /// </summary>
        async void btnOther_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new OtherApps() { Title = "Other Apps", BackgroundColor = Color.White });
        }
        async void CardCtlfrustumpyramid_ClickEvent(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new VolumeCalc.AppPages.pyramidfrustum() { Title = "Frustum Pyramid", BackgroundColor = Color.White });
        }
        async void CardCtlTorus_ClickEvent(object sender, EventArgs e)
        {
            // Like the others, this follows the same pattern of creating the page, setting Title
            // and background, then pushing. Adding a shape means a new handler here plus its
            // binding in the markup.
            await Navigation.PushAsync(new VolumeCalc.AppPages.torus() { Title = "Torus", BackgroundColor = Color.White });
        }
    }
}
