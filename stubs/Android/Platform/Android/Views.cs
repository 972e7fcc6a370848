// Stands in for Android.Views of Xamarin.Android: View and ViewGroup as plain objects that keep
// their state (padding, background, visibility, focus, click handlers) for the device to read.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    /// <summary>
    /// Plain views and view groups that only store the state they are given and raise Click when
    /// asked; nothing is measured, laid out or drawn.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 0x01,
        Left = 0x03,
        Right = 0x05,
        CenterVertical = 0x10,
        Center = 0x11,
        Top = 0x30,
        Bottom = 0x50,
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public interface IViewParent
    {
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public event EventHandler Click;

        public Context Context { get; }

        public Resources Resources
        {
            get { return Context?.Resources ?? Resources.System; }
        }

        public int Id { get; set; }

        public IViewParent Parent { get; internal set; }

        public ViewStates Visibility { get; set; }

        public Drawable Background { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public bool Focusable { get; set; }

        public bool IsFocused { get; private set; }

        public bool HasOnClickListeners
        {
            get { return Click != null; }
        }

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public bool RequestFocus()
        {
            // Only Focusable decides here, whereas Android also needs the view to be shown and
            // moves focus away from the view that had it, which in this stub stays focused.
            IsFocused = Focusable;
            return IsFocused;
        }

        public void ClearFocus()
        {
            IsFocused = false;
        }

        /// <summary>
        /// Raises Click as a tap does; false when no handler listens.
        /// </summary>
        public bool PerformClick()
        {
            EventHandler click = Click;
            if (click == null)
            {
                return false;
            }
            click(this, EventArgs.Empty);
            return true;
        }

        public virtual View FindViewById(int id)
        {
            return Id == id ? this : null;
        }
    }

    /// <summary>
    /// A view that holds child views.
    /// </summary>
    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount
        {
            get { return _children.Count; }
        }

        public void AddView(View child)
        {
            // Android throws when the child already has a parent; this stub adds it anyway and
            // points its Parent at this group.
            _children.Add(child);
            child.Parent = this;
        }

        public void RemoveView(View child)
        {
            if (_children.Remove(child))
            {
                child.Parent = null;
            }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        public override View FindViewById(int id)
        {
            View found = base.FindViewById(id);
            for (int i = 0; found == null && i < _children.Count; i++)
            {
                found = _children[i].FindViewById(id);
            }
            return found;
        }
    }
}
