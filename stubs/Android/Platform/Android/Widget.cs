// Stands in for Android.Widget of Xamarin.Android: the text, button, layout and list views that
// the renderers and their dialogs build, the list adapter, and Toast, which prints its text.
using System;
using System.Collections;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Widgets that only keep their properties, raise their events when called and print toasts;
    /// nothing is drawn.
    /// </summary>
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Android's TextView turns a null text into an empty string; this setter stores null as
        /// given.
        /// </summary>
        public string Text { get; set; } = string.Empty;

        public string Hint { get; set; }

        public float TextSize { get; set; } = 14;

        public Color TextColor { get; private set; } = Color.Black;

        public Color HintTextColor { get; private set; } = Color.Gray;

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        public void SetHintTextColor(Color color)
        {
            HintTextColor = color;
        }
    }

    /// <summary>
    /// An editable text field; like Android's, it starts focusable, with an underline background
    /// and 12 pixels of padding on each side.
    /// </summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = true;
            InputType = InputTypes.ClassText;
            Background = new UnderlineDrawable();
            SetPadding(12, 12, 12, 12);
        }

        private sealed class UnderlineDrawable : Drawable
        {
            public override string ToString()
            {
                return "underline";
            }
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Focusable = true;
        }
    }

    public class Space : View
    {
        public Space(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity)
        {
            // Android's LinearLayout adds start or top gravity when the value lacks a horizontal
            // or vertical part; this stub keeps the value exactly as given.
            Gravity = gravity;
        }
    }

    public interface IListAdapter
    {
        int Count { get; }

        object GetItem(int position);
    }

    /// <summary>
    /// Shows each item of a list as its string form.
    /// </summary>
    public class ArrayAdapter : Java.Lang.Object, IListAdapter
    {
        private readonly IList _objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            // The context and the layout id are ignored; rows are read straight from the list.
            _objects = objects ?? new ArrayList();
        }

        public int Count
        {
            get { return _objects.Count; }
        }

        public object GetItem(int position)
        {
            return _objects[position];
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>
        /// Raises ItemClick as a tap on the row does; false when no handler listens.
        /// </summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            EventHandler<ItemClickEventArgs> click = ItemClick;
            if (click == null)
            {
                return false;
            }
            click(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public IListAdapter Adapter { get; set; }
    }

    /// <summary>
    /// A short message; Show prints "TOAST: text" and keeps it as the last toast shown.
    /// </summary>
    public sealed class Toast : Java.Lang.Object
    {
        private Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public static string LastShownText { get; private set; }

        public string Text { get; }

        public ToastLength Duration { get; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text, duration);
        }

        public void Show()
        {
            // Duration is ignored and nothing is queued, while Android shows toasts one after
            // another, each for its length.
            LastShownText = Text;
            Console.WriteLine("TOAST: " + Text);
        }
    }
}
