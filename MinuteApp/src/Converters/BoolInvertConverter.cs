using System;
using System.Globalization;
using Xamarin.Forms;

namespace MinuteApp.Converters
{
    /// <summary>
    /// Turns true into false and false into true, both ways; the resources hold it as
    /// boolInvertConverter.
    /// </summary>
    public class BoolInvertConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
