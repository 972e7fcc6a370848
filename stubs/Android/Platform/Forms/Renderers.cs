// Stands in for the renderers of Xamarin.Forms.Platform.Android: a renderer pairs a Forms element
// with a native control that it creates in OnElementChanged and keeps in step with the element.
// Entry, Editor and Picker get this assembly's default renderers; an app's own win over them.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

[assembly: ExportRenderer(typeof(Entry), typeof(EntryRenderer))]
[assembly: ExportRenderer(typeof(Editor), typeof(EditorRenderer))]
[assembly: ExportRenderer(typeof(Picker), typeof(PickerRenderer))]

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Declares only Element, View and SetElement, whereas the Xamarin.Forms interface also has
    /// Tracker, GetDesiredSize, UpdateLayout and other members.
    /// </summary>
    public interface IVisualElementRenderer : IRegisterable, IDisposable
    {
        VisualElement Element { get; }

        AView View { get; }

        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    /// <summary>
    /// Renders a Forms view as a native control.
    /// </summary>
    public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.ViewGroup, IVisualElementRenderer
        where TView : View
        where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public event EventHandler<ElementChangedEventArgs<TView>> ElementChanged;

        public TView Element { get; private set; }

        public TNativeView Control { get; private set; }

        VisualElement IVisualElementRenderer.Element
        {
            get { return Element; }
        }

        AView IVisualElementRenderer.View
        {
            get { return this; }
        }

        /// <summary>
        /// A null element is accepted here: the old element is unhooked and OnElementChanged gets a
        /// null NewElement, whereas Xamarin.Forms throws ArgumentNullException.
        /// </summary>
        public void SetElement(TView element)
        {
            TView oldElement = Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            }
            Element = element;
            if (element != null)
            {
                element.PropertyChanged += OnElementPropertyChanged;
            }
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, element));
        }

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            SetElement((TView)element);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            ElementChanged?.Invoke(this, e);
        }

        /// <summary>
        /// This stub does nothing here, whereas the Xamarin.Forms ViewRenderer reacts to property
        /// changes such as IsEnabled.
        /// </summary>
        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            AddView(control);
        }

        /// <summary>
        /// Only unhooks the element, whereas the Xamarin.Forms ViewRenderer also removes and
        /// disposes the native control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                Element.PropertyChanged -= OnElementPropertyChanged;
            }
            base.Dispose(disposing);
        }
    }

    public class ViewRenderer : ViewRenderer<View, AView>
    {
        public ViewRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// An Entry or Editor as an EditText that shows its text and placeholder.
    /// </summary>
    public abstract class InputViewRenderer<TView> : ViewRenderer<TView, EditText> where TView : InputView
    {
        protected InputViewRenderer(Context context) : base(context)
        {
        }

        protected abstract EditText CreateEditText();

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
            {
                return;
            }
            if (Control == null)
            {
                SetNativeControl(CreateEditText());
            }
            Update();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            Update();
        }

        /// <summary>
        /// Copies only from the element to the EditText, so typed text never reaches Element.Text,
        /// unlike Xamarin.Forms, which writes edits back to the element.
        /// </summary>
        private void Update()
        {
            if (Control != null && Element != null)
            {
                Control.Text = Element.Text ?? string.Empty;
                Control.Hint = Element.Placeholder;
            }
        }
    }

    public class EntryRenderer : InputViewRenderer<Entry>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateEditText()
        {
            return new EditText(Context);
        }
    }

    /// <summary>
    /// Multi-line.
    /// </summary>
    public class EditorRenderer : InputViewRenderer<Editor>
    {
        public EditorRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateEditText()
        {
            return new EditText(Context) { InputType = global::Android.Text.InputTypes.ClassText | global::Android.Text.InputTypes.TextFlagMultiLine };
        }
    }

    /// <summary>
    /// A Picker as a read-only EditText that shows the selected item, with the title as hint.
    /// </summary>
    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement == null)
            {
                return;
            }
            if (Control == null)
            {
                SetNativeControl(new EditText(Context));
            }
            Update();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            Update();
        }

        private void Update()
        {
            if (Control != null && Element != null)
            {
                int index = Element.SelectedIndex;
                Control.Text = index >= 0 && index < Element.Items.Count ? Element.Items[index] : string.Empty;
                Control.Hint = Element.Title;
            }
        }
    }
}
