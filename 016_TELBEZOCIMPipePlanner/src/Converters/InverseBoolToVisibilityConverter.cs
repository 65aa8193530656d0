/*
 * Does the reverse of the plain bool converter: true collapses the element and false shows it,
 * while ConvertBack never updates the source.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class InverseBoolToVisibilityConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                var boolValue = (bool)value;
                var visibility = boolValue ? Visibility.Collapsed : Visibility.Visible;
                return visibility;
            }

            // Non-bool or null input collapses the element, unlike false, which makes it visible,
            // so an unset value keeps it hidden.
            return Visibility.Collapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
