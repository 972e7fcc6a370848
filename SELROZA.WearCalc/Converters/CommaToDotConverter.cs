using System;
using System.Globalization;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Converters
{
    /// <summary>
    /// Binds a numeric view-model value to an entry's text. The text always uses a dot as the
    /// decimal separator; on the way back a comma is read as a dot. Text that is empty or no
    /// number leaves the view model as it is (the entry's validator shows the error).
    /// </summary>
    public class CommaToDotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IFormattable number)
            {
                return number.ToString(null, CultureInfo.InvariantCulture);
            }
            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = (value as string)?.Trim().Replace(',', '.');
            if (string.IsNullOrEmpty(text)
                || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
            {
                return Binding.DoNothing;
            }
            var valueType = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (valueType == typeof(double) || valueType == typeof(object))
            {
                return number;
            }
            try
            {
                return System.Convert.ChangeType(number, valueType, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is OverflowException || ex is FormatException)
            {
                return Binding.DoNothing;
            }
        }
    }
}
