/*
 * Android renderer registered for every Xamarin.Forms Entry. It makes the native field's
 * background transparent and trims its bottom padding, exactly as the Editor renderer does.
 */
using SELROZA.WearCalc.Android.CustomUIControls;
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Entry), typeof(CustomEntryRenderer))]

namespace SELROZA.WearCalc.Android.CustomUIControls
{
    public class CustomEntryRenderer : EntryRenderer
    {
        public CustomEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            Control?.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
            int? bottomPadding = Control?.PaddingBottom;
            // Bottom padding of 10 becomes 5, and padding of 5 or less is kept. If Control is
            // null, the value stays null and SetPadding is skipped.
            int? reducedBottomPadding = (bottomPadding > 5) ? bottomPadding - 5 : bottomPadding;
            Control?.SetPadding(Control?.PaddingLeft ?? 0, Control?.PaddingTop ?? 0, Control?.PaddingRight ?? 0, reducedBottomPadding ?? 0);
        }
    }
}
