// Stands in for Android.Graphics of Xamarin.Android: Color, Paint and Bitmap, kept as plain
// values that the device can print.
namespace Android.Graphics
{
    /// <summary>
    /// An ARGB colour.
    /// </summary>
    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public static Color Transparent
        {
            get { return new Color(0, 0, 0, 0); }
        }

        public static Color Black
        {
            get { return new Color(0, 0, 0); }
        }

        public static Color White
        {
            get { return new Color(255, 255, 255); }
        }

        public static Color Gray
        {
            get { return new Color(128, 128, 128); }
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public static Color Rgb(int red, int green, int blue)
        {
            return new Color(red, green, blue);
        }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(red, green, blue, alpha);
        }

        public override string ToString()
        {
            return "#" + A.ToString("X2") + R.ToString("X2") + G.ToString("X2") + B.ToString("X2");
        }
    }

    /// <summary>
    /// The colour and style that shapes are drawn with.
    /// </summary>
    public class Paint : Java.Lang.Object
    {
        private Style _style = Style.Fill;

        public enum Style
        {
            Fill,
            Stroke,
            FillAndStroke,
        }

        public Color Color { get; set; } = Color.Black;

        public void SetARGB(int a, int r, int g, int b)
        {
            Color = new Color(r, g, b, a);
        }

        public void SetStyle(Style style)
        {
            _style = style;
        }

        public Style GetStyle()
        {
            return _style;
        }
    }

    /// <summary>
    /// A bitmap's size; the stand-in keeps no pixels.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// This stub's result only carries the requested size and ignores src's pixels and the
        /// filter flag, whereas Android's method returns a new bitmap holding src's pixels scaled
        /// to dstWidth by dstHeight.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(dstWidth, dstHeight);
        }

        public override string ToString()
        {
            return Width + "x" + Height;
        }
    }
}
