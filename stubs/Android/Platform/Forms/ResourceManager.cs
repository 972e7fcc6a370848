// Stands in for Xamarin.Forms.Platform.Android.ResourceManager: looks up the app's drawables by
// file name. The stand-in phone holds no image data, so every named drawable is a blank bitmap.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Xamarin.Forms.Platform.Android
{
    public static class ResourceManager
    {
        public static Drawable GetDrawable(this Context context, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return new BitmapDrawable(context?.Resources, new Bitmap(48, 48));
        }
    }
}
