/*
 * WPF converter between a bool source and element Visibility.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace TELBEZO.CIM.LabelGenie.Converters
{
    internal class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object param, CultureInfo culture)
        {
            // Anything other than a boxed true, including null and non-bool values, collapses the
            // element and frees its layout space.
            if (true.Equals(value))
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object param, CultureInfo culture) 
        {
            // Only Visible maps back to true, so Hidden converts back to false.
            return Visibility.Visible.Equals(value);
        }
    }
}
