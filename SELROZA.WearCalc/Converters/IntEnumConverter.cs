using System;
using System.Globalization;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Converters
{
    /// <summary>
    /// Binds an enum to an int, e.g. Models.Unit to a Picker's SelectedIndex. The enum's numeric
    /// value is the index, so the picker's items must be listed in the enum's order.
    /// </summary>
    public class IntEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Enum)
            {
                return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // SelectedIndex is -1 while nothing is chosen; that leaves the enum as it is.
            var enumType = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (value is int index && index >= 0 && enumType.IsEnum)
            {
                return Enum.ToObject(enumType, index);
            }
            return Binding.DoNothing;
        }
    }
}
