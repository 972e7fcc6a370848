/*
 * Code-behind of a composite control that declares the bindable properties callers set on it:
 * header, placeholder, entry text, error icon path and the validation error flag. Every string
 * property defaults to an empty string rather than null. Only EntryText and ValidationError
 * default to two-way, so those two are the values that flow back into a caller's bindings.
 */
using Xamarin.Forms;

namespace SELROZA.WearCalc.CustomUIControls
{
    /// <summary>
    /// A required text field with a header, its validator and the validation message; the text
    /// counterpart of CustomEntryWithStepper.
    /// </summary>
    public partial class CustomEntryForText : ContentView
    {
        public CustomEntryForText()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty HeaderLabelTextProperty =
            BindableProperty.Create(nameof(HeaderLabelText), typeof(string), typeof(CustomEntryForText), string.Empty);

        /// <summary>
        /// Bindings and styles set the value through the BindableProperty directly and skip these
        /// setters, so the setters must hold nothing but SetValue.
        /// </summary>
        public string HeaderLabelText
        {
            get { return (string)GetValue(HeaderLabelTextProperty); }
            set { SetValue(HeaderLabelTextProperty, value); }
        }

        public static readonly BindableProperty EntryPlaceHolderTextProperty =
            BindableProperty.Create(nameof(EntryPlaceHolderText), typeof(string), typeof(CustomEntryForText), string.Empty);

        public string EntryPlaceHolderText
        {
            get { return (string)GetValue(EntryPlaceHolderTextProperty); }
            set { SetValue(EntryPlaceHolderTextProperty, value); }
        }

        /// <summary>
        /// Two-way, so the user's typing reaches the bound view-model property without the page
        /// naming a mode.
        /// </summary>
        public static readonly BindableProperty EntryTextProperty =
            BindableProperty.Create(nameof(EntryText), typeof(string), typeof(CustomEntryForText), string.Empty, BindingMode.TwoWay);

        public string EntryText
        {
            get { return (string)GetValue(EntryTextProperty); }
            set { SetValue(EntryTextProperty, value); }
        }

        public static readonly BindableProperty ImagePathValidationErrorIconProperty =
            BindableProperty.Create(nameof(ImagePathValidationErrorIcon), typeof(string), typeof(CustomEntryForText), string.Empty);

        public string ImagePathValidationErrorIcon
        {
            get { return (string)GetValue(ImagePathValidationErrorIconProperty); }
            set { SetValue(ImagePathValidationErrorIconProperty, value); }
        }

        /// <summary>
        /// Set to true by the XAML trigger while the validator shows a message.
        /// </summary>
        public static readonly BindableProperty ValidationErrorProperty =
            BindableProperty.Create(nameof(ValidationError), typeof(bool), typeof(CustomEntryForText), false, BindingMode.TwoWay);

        /// <summary>
        /// Two-way, so a view model bound to this flag sees the error state raised inside the
        /// control.
        /// </summary>
        public bool ValidationError
        {
            get { return (bool)GetValue(ValidationErrorProperty); }
            set { SetValue(ValidationErrorProperty, value); }
        }
    }
}
