/*
 * Shows an element when a bound bool is true and collapses it otherwise; ConvertBack never writes
 * to the source, so the binding is one-way in effect.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                var boolValue = (bool)value;
                var visibility = boolValue ? Visibility.Visible : Visibility.Collapsed;
                return visibility;
            }

            // Null or any non-bool value is treated like false, so the element stays collapsed.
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
