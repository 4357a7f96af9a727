/*
 * Turns a RowHeightMode into a bool that is true for every mode except SingleLine. The value is
 * parsed from its string form, so both an enum value and its name work. A null value or an
 * unparseable one leaves the target unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Rendazo.MeinGeld.Services.SharedUI.Converter.Base;

namespace Rendazo.MeinGeld.Services.Dialogs.Converter
{
    /// <summary>
    /// Value-Converter to convert <see cref="GridColumnChooserDialog.RowHeightMode"/>
    /// to a <see cref="bool"/> (expandiert)
    /// </summary>
    public class RowHeightModeToBoolConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return Binding.DoNothing;

            GridColumnChooserDialog.RowHeightMode mode;
            if (Enum.TryParse(value.ToString(), out mode))
            {
                return mode != GridColumnChooserDialog.RowHeightMode.SingleLine;
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
