using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.SharedUI.Converter.Base;
using Rendazo.Shared.UI.Converter;

namespace Rendazo.MeinGeld.Services.Dialogs.Converter
{
    /// <summary>
    /// Same rules as the single-item favourite converter, applied to a selection: true as soon as
    /// one item qualifies.
    /// </summary>
    public class SelectedChildrenToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns false, not Binding.DoNothing, when the value is not a list of items, so the
            // target is actively set.
            if (value is IEnumerable<CustomizableBaseItem> items == false)
                return false;

            // The parameter must be set, otherwise ToString throws.
            if (parameter.ToString() == "moeglich")
            {
                //Wenn mind. ein Element gar nicht sichtbar oder bei einem Element ein Child nicht sichtbar ist, ist das ehalten icon klickbar
                return items.Any(i => i.IsVisible == false || i.HasNotVisibleChildren);
            }
            //Wenn mind. ein Element sichtbar ist oder mind. ein Child sichtbar ist, ist das ausblenden icon klickbar
            return items.Any(i => i.IsVisible || i.HasVisibleChildren);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
