/*
 * Shows an in-page message box and, on OK, hides it and may also close the current page. The
 * ShowMessage overloads set the header and message text, show the view, and record in two fields
 * whether OK should pop the page and whether that pop is modal. The OK handler reads those fields,
 * so each ShowMessage call replaces the previous settings.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PopupMessageCtl : ContentView
	{
        /// <summary>
        /// 1 means OK also pops the page; 0 only hides the popup.
        /// </summary>
        private int Action;
        /// <summary>
        /// Chooses PopModalAsync over PopAsync; only the four-argument overload can set it true.
        /// </summary>
        bool IsModal;
		public PopupMessageCtl ()
		{
			InitializeComponent ();
        }

       async void btnMessageOK_Clicked(object sender, EventArgs e)
        {
            this.IsVisible = false;
            if (Action == 1)
            {
                if (IsModal)
                    await Navigation.PopModalAsync();
                else
                    await Navigation.PopAsync();
            }
        }
        public void ShowMessage(string Message, bool isCustomAction, bool isError)
        {
            // Reset so a modal flag from an earlier call does not carry over.
            IsModal = false;
            lblMessage.Text = Message;
            this.IsVisible = true;
            if(isError)
            lblHeader.Text = "Error";
            else
                lblHeader.Text = "Alert";
            if (isCustomAction)
            {
                Action = 1;
            }
            else
            {
                Action = 0;
            }
        }
        /// <summary>
        /// Same as the first overload, but takes the header text directly.
        /// </summary>
        public void ShowMessage(string Message, bool isCustomAction, string Header)
        {
            IsModal = false;
            lblMessage.Text = Message;
            this.IsVisible = true;
            lblHeader.Text = Header;
            if (isCustomAction)
            {
                Action = 1;
            }
            else
            {
                Action = 0;
            }
        }
        public void ShowMessage(string Message, bool isCustomAction, bool isError, bool isModal)
        {
            IsModal = isModal;
            lblMessage.Text = Message;
            this.IsVisible = true;
            if (isError)
                lblHeader.Text = "Error";
            else
                lblHeader.Text = "Alert";
            if (isCustomAction)
            {
                Action = 1;
            }
            else
            {
                Action = 0;
            }
        }
    }
}
