using System;
using System.Globalization;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Converters
{
    /// <summary>
    /// Turns a picker's SelectedIndex into true when an item is chosen (index 0 or above). A null
    /// is false. The triggers compare the result with "true".
    /// </summary>
    public class DataZeroOrGreaterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int index && index >= 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
