// Stand-in of Android.Graphics: bitmaps carry the text drawn on them and no pixels.
using System.Collections.Generic;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        internal readonly List<string> Texts = new List<string>();

        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        /// <summary>
        /// The config and isMutable arguments are ignored and only the drawn texts are copied,
        /// where Android converts the pixels to the given config and sets mutability.
        /// </summary>
        public Bitmap Copy(Config config, bool isMutable)
        {
            var copy = new Bitmap(Width, Height);
            copy.Texts.AddRange(Texts);
            return copy;
        }

        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>The drawables are blank placeholders of one size.</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => new Bitmap(96, 96);
    }

    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap bitmap;

        public Canvas(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public virtual void DrawText(string text, float x, float y, Paint paint) => bitmap.Texts.Add(text);
    }

    public enum PaintFlags
    {
        AntiAlias = 1
    }

    public class Paint : Java.Lang.Object
    {
        public Paint(PaintFlags flags)
        {
        }

        public virtual float TextSize { get; set; }

        public virtual Typeface SetTypeface(Typeface typeface) => typeface;

        /// <summary>Bounds of the text with each character TextSize/2 wide, above the baseline.</summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Right = (int)((end - start) * TextSize / 2);
            bounds.Top = -(int)TextSize;
        }
    }

    public sealed class Rect : Java.Lang.Object
    {
        public int Top { get; set; }
        internal int Right { get; set; }

        public int Width() => Right;
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();

        /// <summary>
        /// The style is ignored and the family comes back as it is, where Android returns a
        /// typeface in the asked style.
        /// </summary>
        public static Typeface Create(Typeface family, TypefaceStyle style) => family;
    }
}
