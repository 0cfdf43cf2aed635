// Stand-in of Xamarin.Forms.Platform.Android: Forms.Init sets up Forms' platform services on the
// phone stand-in, FormsAppCompatActivity hosts the Forms application, and renderers receive their
// Forms elements from the phone as the Android platform hands them over.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new Phone.PlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new Phone.ScreenInfo();
            Ticker.SetDefault(Phone.Device.Loop.Ticker);
            DependencyService.Register<ISystemResourcesProvider, Phone.SystemResources>();
            DependencyService.Register<IDeserializer, Phone.PropertiesStore>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        protected FormsAppCompatActivity()
        {
        }

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        internal Application Application { get; private set; }

        protected void LoadApplication(Application application)
        {
            // Only stores the application, where the real activity also sets up the platform and
            // shows its main page.
            Application = application;
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; }
        public TElement OldElement { get; }
    }

    /// <summary>What the phone calls on a renderer: hand it its element.</summary>
    interface IPhoneRenderer
    {
        void SetElement(VisualElement element);
    }

    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup, IPhoneRenderer
        where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        void IPhoneRenderer.SetElement(VisualElement element)
        {
            var old = Element;
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control)
        {
            // Only stores the control, where Xamarin.Forms also adds it to the renderer as a child
            // view.
            Control = control;
        }
    }

    public abstract class ViewRenderer : ViewRenderer<View, global::Android.Views.View>
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }
    }
}
