/*
 * Maps a boolean binding value to WPF visibility, and maps visibility back to a boolean.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace TELBEZO.C3D.Shared.Converters
{
    class BooleanToVisibilityConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true gives Visible; false, null and any non-boolean value collapse the
            // element.
            return true.Equals(value) ? Visibility.Visible : Visibility.Collapsed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Visible maps back to true; Hidden and Collapsed both give false.
            return Visibility.Visible.Equals(value);
        }
    }
}
