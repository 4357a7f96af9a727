/*
 * Provides three WPF value converters for the dialog bindings. The first turns the visibility
 * state of a CustomizableBaseItem into a Visibility through BooleanToVisibilityConverter. The
 * second turns a category tree node into its display name. The third turns a boolean result into
 * an image resource key. None of them converts back.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Rendazo.MeinGeld.Services.BaseClasses;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.SharedUI.Converter.Base;
using Rendazo.Shared.UI.Converter;

namespace Rendazo.MeinGeld.Services.Dialogs.Converter
{
    public class FavoritItemToVisibilityConverter : IValueConverter
    {
        private BooleanToVisibilityConverter converter = new BooleanToVisibilityConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a CustomizableBaseItem leaves the binding target unchanged.
            if (value is CustomizableBaseItem item == false)
                return Binding.DoNothing;

            // The parameter "moeglich" selects the inverse check, and any other parameter selects
            // the visibility check below.
            if (parameter.ToString() == "moeglich")
            {
                // && binds tighter than ||, so this is true for a hidden item without children, or
                // for any item with a hidden child; for example, a visible item with one hidden
                // child gives true.
                var filter = !item.IsVisible && !item.HasChildren ||
                             item.HasNotVisibleChildren;
                return converter.Convert(filter, targetType, null, culture);
            }
            // True when the item itself or at least one of its children is visible.
            return converter.Convert(item.IsVisible || item.HasVisibleChildren, targetType, null, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #region KategorieToKategorienameConverter

    [ValueConversion(typeof(ICategoryTreeNode), typeof(string))]
    public class KategorieToKategorienameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ICategoryTreeNode kategorie = value as ICategoryTreeNode;
            // Values that are not category nodes give an empty string instead of
            // Binding.DoNothing.
            if (kategorie == null) return string.Empty;

            return kategorie.Value.KategorienameMitSteuerHinweis;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #endregion KategorieToKategorienameConverter

    internal class ResultToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                var result = (bool)value;

                // True maps to the OK icon key and false to the error icon key.
                return result ? "IMG_OK_ICON_16" : "IMG_ERROR_ICON_16";
            }
            // Any value that is not a bool, null included, maps to the warning icon key.
            return "IMG_WARNING_ICON_16";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
