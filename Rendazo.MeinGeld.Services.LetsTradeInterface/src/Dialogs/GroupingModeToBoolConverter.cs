/*
 * Turns a bound value into true when its text equals the converter parameter's text and into false
 * otherwise, including for null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
    public class GroupingModeToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            if (value.ToString() == parameter.ToString())
            {
                return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion back is unsupported, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
