using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Rendazo.Shared.UI.Converter
{
    /// <summary>
    /// true → Visible, sonst Collapsed; zurück: Visible → true.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BooleanToVisibilityConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null and any value that is not a bool give Collapsed.
            return value is bool b && b ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden and Collapsed both give false, so a round trip cannot restore Hidden.
            return value is Visibility v && v == Visibility.Visible;
        }
    }
}
