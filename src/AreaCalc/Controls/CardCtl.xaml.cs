/*
 * A reusable card view shows a title label and an image, both set through bindable string
 * properties, and raises ClickEvent when its tap gesture fires. Setting TitleText or Image runs a
 * change callback that copies the new value into the XAML elements lblDisplay and img. The image
 * update is queued on the main thread.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardCtl : ContentView
    {
        public CardCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing delegate for ClickEvent; the explicit add and remove accessors route subscribers
        /// here so the tap handler can invoke it.
        /// </summary>
        event EventHandler clickEvent;

        public event EventHandler ClickEvent
        {
            add { clickEvent += value; }
            remove { clickEvent -= value; }
        }

        static BindableProperty TitleTextProperty =

            BindableProperty.Create("TitleText", typeof(string), typeof(CardCtl),
            string.Empty, propertyChanged: TextTitlePropertyChanged);

        static void TextTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CardCtl control = (CardCtl)bindable;
            control.lblDisplay.Text = newValue.ToString();
        }

        public string TitleText
        {
            get
            {
                return GetValue(TitleTextProperty).ToString();
            }
            set { SetValue(TitleTextProperty, value); }
        }
      

      

        static BindableProperty ImageProperty =

          BindableProperty.Create("Image", typeof(string), typeof(CardCtl),
          string.Empty, propertyChanged: ImagePropertyChanged);

        static void ImagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CardCtl control = (CardCtl)bindable;
            Device.BeginInvokeOnMainThread(() =>
            {

                // Clearing the source first means the image sees a change even when the same file
                // path is assigned again.
                control.img.Source = "";
                control.img.Source = ImageSource.FromFile(newValue.ToString());
            });
        }

        public string Image
        {
            get
            {
                return GetValue(ImageProperty).ToString();
            }
            set { SetValue(ImageProperty, value); }
        }
        public int ID { get; set; }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // With no subscribers the delegate is null, so a tap does nothing; subscribers receive
            // the tap's own sender, not the card.
            if (clickEvent != null)
            {
                clickEvent(sender, e);
            }            
            
        }
        
    }
}
