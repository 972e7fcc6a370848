using System;
using System.Globalization;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Converters
{
    /// <summary>
    /// Turns a bool into its opposite, in both directions. A value that is not a bool counts as
    /// false, so it becomes true.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
