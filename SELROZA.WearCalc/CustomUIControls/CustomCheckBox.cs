/*
 * Builds a horizontal row of a CheckBox and a Label. Each is bound to this view's own bindable
 * properties, with the view itself as the source, so callers set and read the control only through
 * Text, IsChecked, Color and TextColor. IsChecked is two-way at both ends: the inner box writes
 * its state into the wrapper, which passes it on to an outer binding, and a tap on the label flips
 * the same property.
 */
using Xamarin.Forms;

namespace SELROZA.WearCalc.CustomUIControls
{
    /// <summary>
    /// A check box with its text beside it; tapping the text toggles it too.
    /// </summary>
    public class CustomCheckBox : ContentView
    {
        public enum CheckBoxType
        {
            Check
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CustomCheckBox), string.Empty);

        /// <summary>
        /// Two-way by default, so an outer binding receives a change made by the box or by a label
        /// tap without declaring a mode.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CustomCheckBox), false, BindingMode.TwoWay);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(CustomCheckBox), Color.Default);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CustomCheckBox), Color.Default);

        public CustomCheckBox()
        {
            var checkBox = new CheckBox();
            // source: this binds to the wrapper rather than to its BindingContext, which stays
            // free to hold the page's view model.
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(IsChecked), BindingMode.TwoWay, source: this));
            checkBox.SetBinding(CheckBox.ColorProperty, new Binding(nameof(Color), source: this));
            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            var labelTap = new TapGestureRecognizer();
            // Flipping the wrapper's property rather than the inner box lets the two-way binding
            // carry the change both to the box and on to the outer binding.
            labelTap.Tapped += (sender, e) => IsChecked = !IsChecked;
            label.GestureRecognizers.Add(labelTap);
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { checkBox, label } };
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public CheckBoxType Type { get; set; }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }
    }
}
