/*
 * Inverts a boolean in both directions of a WPF binding, so a control can bind to the opposite of
 * a bool property; both directions throw InvalidOperationException unless the target type is bool.
 */
using System;
using System.Windows.Data;

namespace TELBEZO.CIM.PipePlanner
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");

            // Unboxing throws if value is null or not a bool.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");

            return !(bool)value;
        }
    }
}
