using System;
using System.Globalization;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Converters
{
    /// <summary>
    /// Turns a text length into true when something has been entered (length above 0). A null
    /// (no text yet) is false. The triggers compare the result with "true".
    /// </summary>
    public class DataHasBeenEnteredConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int length && length > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
