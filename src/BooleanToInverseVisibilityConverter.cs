using System;
using System.Windows;
using System.Windows.Data;

namespace WpfUtils
{
    // ReSharper disable once InconsistentNaming
    class BooleanToInverseVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// True hides the element and frees its layout space; false shows it. A non-bool value
        /// throws on the cast.
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility visibility = ((bool)value) ? Visibility.Collapsed : Visibility.Visible;
            return visibility;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            bool val = (Visibility) value != Visibility.Visible;
            return val;
        }
    }
}
