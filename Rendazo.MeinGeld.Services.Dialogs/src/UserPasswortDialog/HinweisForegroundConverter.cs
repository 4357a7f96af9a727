/*
 * Maps a bound flag to a text brush for a hint: red when the value's string parses as true, black
 * for false, null or any text that is not a boolean, with both brushes created once per converter
 * and reused.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Rendazo.MeinGeld.Services.Dialogs.UserPasswortDialog
{
    public class HinweisForegroundConverter : IValueConverter
    {
        private readonly SolidColorBrush _rot = new SolidColorBrush(Colors.Red);
        private readonly SolidColorBrush _schwarz = new SolidColorBrush(Colors.Black);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && bool.TryParse(value.ToString(), out var istNegativ) && istNegativ)
                return _rot;
            return _schwarz;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
