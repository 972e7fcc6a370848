/*
 * Android renderer for CustomPicker that replaces the stock picker look and chooser. When the
 * element has an image, OnElementChanged gives the native field a layered background (a white fill
 * with the image scaled to 40x40 at the right) and hooks Control_Click. Each click builds a list
 * dialog from ItemsSource, and the chosen row sets SelectedIndex. The _dialog field holds the open
 * dialog and is cleared when it closes. Dispose removes the click handler.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using SELROZA.WearCalc.CustomUIControls;

[assembly: ExportRenderer(typeof(SELROZA.WearCalc.CustomUIControls.CustomPicker), typeof(SELROZA.WearCalc.Android.Dependency.CustomPickerRenderer))]

namespace SELROZA.WearCalc.Android.Dependency
{
    public class CustomPickerRenderer : PickerRenderer
    {
        CustomPicker element;
        private AlertDialog _dialog;

        public CustomPickerRenderer(Context context) : base(context)
        {

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            element = (CustomPicker)this.Element;
            // Without a control or an image, the field keeps the base renderer's styling and gets
            // no click handler.
            if (Control == null || Element == null || string.IsNullOrEmpty(element.Image))
            {
                return;
            }

            this.Control.Background = AddPickerStyles(element.Image);
            Control.TextSize = 14;
            Control.SetTextColor(global::Android.Graphics.Color.Rgb(0, 0, 0));
            Control.SetHintTextColor(global::Android.Graphics.Color.Rgb(199, 199, 204));
            Control.InputType = InputTypes.TextFlagNoSuggestions;
            // Focus is turned off so a tap raises Click, which opens the custom dialog.
            Control.Focusable = false;
            Control.Click += Control_Click;
        }

        /// <summary>
        /// Layer 0 is a white filled shape whose padding (20 left, 10 top, 25 right, 10 bottom)
        /// pads the text. Layer 1 is the image. The zero inset makes the fill cover the whole
        /// field.
        /// </summary>
        public LayerDrawable AddPickerStyles(string imagePath)
        {

            ShapeDrawable background = new ShapeDrawable();

            background.Paint.SetARGB(255, 255, 255, 255);
            background.SetPadding(20, 10, 25, 10);
            background.Paint.SetStyle(Paint.Style.Fill);

            LayerDrawable layerdrawable = new LayerDrawable(new Drawable[] { background, GetDrawable(imagePath) });
            layerdrawable.SetLayerInset(0, 0, 0, 0, 0);

            return layerdrawable;
        }
        private BitmapDrawable GetDrawable(string imagePath)
        {
            // The image is looked up by name as a drawable resource and cast to BitmapDrawable
            // before scaling.
            Bitmap srcBmp = ((BitmapDrawable)Xamarin.Forms.Platform.Android.ResourceManager.GetDrawable(Context, imagePath)).Bitmap;
            BitmapDrawable drawable = new BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(srcBmp, 40, 40, true));
            // Right gravity keeps the 40x40 icon at its size on the right edge instead of
            // stretching it across the layer.
            drawable.Gravity = GravityFlags.Right;
            return drawable;

        }
        protected override void Dispose(bool disposing)
        {
            if (Control != null)
            {
                Control.Click -= Control_Click;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Called on every tap, so each tap creates a new list, dialog and handlers.
        /// </summary>
        protected void Control_Click(object sender, System.EventArgs e)
        {
            var model = Element;
            var items = new ArrayAdapter(Context, global::Android.Resource.Layout.SimpleListItem1, model.ItemsSource);
            var list = new global::Android.Widget.ListView(Context)
            {
                Adapter = items,
            };
            list.ItemClick += (listViewsender, listViewEventArgs) => {
                // The check ignores row clicks once _dialog has been cleared. On a valid click,
                // the row position becomes SelectedIndex and the dialog is closed and released.
                if (_dialog != null)
                {
                    model.SelectedIndex = listViewEventArgs.Position;
                    this.Control?.ClearFocus();
                    _dialog?.Dismiss();
                    _dialog?.Dispose();
                    _dialog = null;
                }

            };
            var layout = new LinearLayout(Context)
            {
                Visibility = ViewStates.Visible,
                Orientation = Orientation.Vertical
            };

            layout.AddView(list);
            var builder = new AlertDialog.Builder(Context);
            builder.SetView(layout);
            builder.SetTitle(model.Title ?? "");
            // Cancel closes the dialog and clears _dialog, so later row clicks are ignored.
            builder.SetNegativeButton("Cancel", (s, a) => {
                this.Control?.ClearFocus();
                _dialog = null;
            });

            _dialog = builder.Create();
            _dialog.DismissEvent += (ssender, args) => {

            };
            // Show must come before GetButton and FindViewById, because the dialog's button and
            // title views exist only after it is shown.
            _dialog.Show();

            global::Android.Widget.Button b = _dialog.GetButton((int)DialogButtonType.Negative);
            b.TextSize = 16;
            LinearLayout parent = (LinearLayout)b.Parent;
            parent.SetGravity(GravityFlags.CenterHorizontal);
            // The negative button's bar is centered, and its child at index 1 is hidden.
            parent.GetChildAt(1).Visibility = ViewStates.Gone;
            // The title view is found through the framework id "alertTitle" in the android
            // package, then shown gray and centered.
            var textViewId = this.Resources.GetIdentifier("alertTitle", "id", "android");
            var titleText = (TextView)_dialog.FindViewById(textViewId);
            titleText.SetTextColor(global::Android.Graphics.Color.Gray);
            titleText.Gravity = GravityFlags.Center;
        }

    }
}
