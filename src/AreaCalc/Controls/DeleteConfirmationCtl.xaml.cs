using System;
using Xamarin.Forms.Xaml;
using AreaCalc;
using AreaCalc.Controls;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Maps;
namespace AreaCalc.Controls {
	[global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DeleteConfirmationCtl : Xamarin.Forms.ContentView {
        public event System.EventHandler DeleteButtonEvent;

        public DeleteConfirmationCtl()
        {
            InitializeComponent();

            // Starts hidden. Show makes it visible, and either button hides it again.
            this.IsVisible = false;
        }

        void btnNo_Clicked(object sender, EventArgs e)
        {
            this.IsVisible = false;
        }

        void btnDelete_Clicked(object sender, EventArgs e)
        {
            // Hidden before the event is raised, so a handler that calls Show again leaves it
            // visible.
            this.IsVisible = false;

            if (DeleteButtonEvent != null)
            {
                DeleteButtonEvent(sender, e);
            }
        }

        public void Show()
        { 
            this.IsVisible = true;
        }
	}
}
