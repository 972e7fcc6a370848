/*
 * Extends the Picker with a bindable string Image property that defaults to an empty string and
 * binds one way.
 */
using Xamarin.Forms;

namespace SELROZA.WearCalc.CustomUIControls
{
    public class CustomPicker : Picker
    {
        public CustomPicker()
        {

        }

        public static readonly BindableProperty ImageProperty =
                                BindableProperty.Create("Image",
                                typeof(string),
                                typeof(CustomPicker),
                                string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Goes through GetValue and SetValue so bindings and styles on ImageProperty see the same
        /// value.
        /// </summary>
        public string Image
        {
            get { return (string)GetValue(CustomPicker.ImageProperty); }
            set { SetValue(CustomPicker.ImageProperty, value); }
        }


    }
}
