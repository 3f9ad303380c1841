/*
 * Converts a bool to Visibility inversely for WPF bindings: true hides the element with Collapsed,
 * false shows it with Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace WpfUtils
{
    // ReSharper disable once InconsistentNaming
    class BooleanToInverseVisibilityConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden and Collapsed both map back to true; value must be a Visibility here and a
            // bool in Convert, or the cast throws.
            return (Visibility) value != Visibility.Visible;
        }
    }
}
