// Stands in for Android.Graphics.Drawables of Xamarin.Android: the drawables the renderers set as
// backgrounds, each describing itself for the device's "native" command.
using System.Linq;
using Android.Content.Res;
using Android.Views;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override string ToString()
        {
            return "ColorDrawable(" + Color + ")";
        }
    }

    /// <summary>
    /// A shape filled with its paint, with its own padding.
    /// </summary>
    public class ShapeDrawable : Drawable
    {
        private int _left;
        private int _top;
        private int _right;
        private int _bottom;

        public Paint Paint { get; } = new Paint();

        public void SetPadding(int left, int top, int right, int bottom)
        {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
        }

        public override string ToString()
        {
            return "ShapeDrawable(" + Paint.Color + " " + Paint.GetStyle() + ", padding " + _left + "," + _top + "," + _right + "," + _bottom + ")";
        }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources resources, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public GravityFlags Gravity { get; set; }

        public override string ToString()
        {
            return "BitmapDrawable(" + Bitmap + ", " + Gravity + ")";
        }
    }

    /// <summary>
    /// Drawables stacked in order, the first at the bottom.
    /// </summary>
    public class LayerDrawable : Drawable
    {
        private readonly Drawable[] _layers;
        private readonly int[][] _insets;

        public LayerDrawable(Drawable[] layers)
        {
            _layers = layers.ToArray();
            _insets = new int[_layers.Length][];
        }

        public int NumberOfLayers
        {
            get { return _layers.Length; }
        }

        public Drawable GetDrawable(int index)
        {
            return _layers[index];
        }

        /// <summary>
        /// Insets a layer from the drawable's bounds; the stand-in draws nothing, so it is kept
        /// only as state.
        /// </summary>
        public void SetLayerInset(int index, int l, int t, int r, int b)
        {
            _insets[index] = new[] { l, t, r, b };
        }

        public override string ToString()
        {
            return "LayerDrawable[" + string.Join(", ", _layers.Select(l => l?.ToString() ?? "null")) + "]";
        }
    }
}
